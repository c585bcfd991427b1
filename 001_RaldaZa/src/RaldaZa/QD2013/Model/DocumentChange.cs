namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// How GcCatalog.ChangeDocument ties an element to a document: ChangeOwner makes the document
    /// its owner.
    /// </summary>
    public enum DocumentChange
    {
        ChangeOwner = 0,
    }
}
