namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>A report sheet's paper.</summary>
    internal enum PageType
    {
        A4,
        A3
    }
}
