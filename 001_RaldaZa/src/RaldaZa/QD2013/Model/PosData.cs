namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Hands finished groups of changes (mementos) over to the undo chain
    /// (GcCatalog.FixedZjfs_Yj20180502).
    /// </summary>
    public static class PosData
    {
        /// <summary>
        /// The last group handed over; null until one is.
        /// </summary>
        public static IMemento Last { get; private set; }

        /// <summary>
        /// Takes the group as the last change to undo.
        /// </summary>
        public static void ConvertImplicit(IMemento memento)
        {
            Last = memento;
        }
    }
}
