namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// How a catalog stands against the project it came from.
    /// </summary>
    public enum SourceState
    {
        Unchanged,
        Modified,
        Delete
    }
}
