namespace RaldaZa.QD2013.QDBusiness.自动计算
{
    /// <summary>
    /// None is 0, the state before any run starts.
    /// </summary>
    public enum AutoCalcStatus
    {
        None,
        Calcing,
        Stopping,
    }
}
