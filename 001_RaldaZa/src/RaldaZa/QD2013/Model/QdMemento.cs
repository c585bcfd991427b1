namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Makes the undo records of bill changes.
    /// </summary>
    public static class QdMemento
    {
        /// <summary>
        /// The record of an element changed from parentMemento's values to memento's: the later record.
        /// </summary>
        public static IMemento CreatChangedMemento(IMemento parentMemento, IMemento memento)
        {
            return memento ?? parentMemento;
        }
    }
}
