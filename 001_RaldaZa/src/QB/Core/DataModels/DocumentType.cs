namespace QB.Core.DataModels
{
    /// <summary>
    /// The kind of document a report line is written to.
    /// </summary>
    public enum DocumentType
    {
        word,
        excel,
    }
}
