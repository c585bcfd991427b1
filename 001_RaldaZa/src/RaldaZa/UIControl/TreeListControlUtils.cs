namespace RaldaZa.UIControl
{
    /// <summary>
    /// Keys the tree lists share.
    /// </summary>
    public static class TreeListControlUtils
    {
        /// <summary>
        /// The field under which a node keeps the data row it shows.
        /// </summary>
        public const string NodeRowTag = "NodeRowTag";
    }
}
