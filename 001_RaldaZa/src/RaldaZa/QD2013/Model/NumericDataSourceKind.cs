namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Where the numbers of a fee table come from; a project (Document) marks the table it
    /// builds as taken from the project (Gc).
    /// </summary>
    public enum NumericDataSourceKind
    {
        Gc,
    }
}
