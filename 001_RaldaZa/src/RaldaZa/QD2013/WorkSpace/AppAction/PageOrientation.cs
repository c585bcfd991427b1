namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>A report sheet's orientation.</summary>
    internal enum PageOrientation
    {
        Portrait,
        Landscap
    }
}
