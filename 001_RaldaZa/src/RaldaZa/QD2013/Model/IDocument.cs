namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The project document as the lists, elements and forms reach it: the document itself and the
    /// step that applies edits made to its items.
    /// </summary>
    public interface IDocument
    {
        Document Document { get; }

        /// <summary>
        /// Called after items were changed outside the document's own commands (a ration
        /// conversion form, for one), so that their computed values are taken as stale.
        /// </summary>
        void ApplyXmItemsModified();
    }
}
