namespace RaldaZa.QD2013
{
    /// <summary>
    /// Whether a document workspace takes actions: Unable refuses every named action.
    /// </summary>
    public enum DocumentState
    {
        Normal,
        Unable
    }
}
