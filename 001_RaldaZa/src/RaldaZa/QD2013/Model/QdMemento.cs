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
        /// <summary>
        /// The record of switching the unit project to the given mode: the unit project's present values.
        /// </summary>
        public static IMemento CreateSwitchMemento(Document document, Dwgc dwgc, int mode)
        {
            return dwgc == null ? null : document.GetMemento<Dwgc>(dwgc);
        }

        /// <summary>
        /// A changed record as CreatChangedMemento makes it, with the name and kind of the step that made it.
        /// </summary>
        public static NamedMemento CreatChangedMemento(IMemento parentMemento, IMemento memento, string name, string kind)
        {
            return new NamedMemento(CreatChangedMemento(parentMemento, memento), name, kind);
        }
    }
}
