namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// How a fee setting is applied: thisMode resets the like-named catalogs of the whole project,
    /// thoseMode resets and recomputes each chosen catalog alone.
    /// </summary>
    public enum QfMode
    {
        thisMode,
        thoseMode
    }
}
