namespace RaldaZa.QD2013.Interface
{
    /// <summary>
    /// The document that tells its active catalog changed (sender of StaticManager.EventManager.ActiveCatalogChanged).
    /// </summary>
    public class JADocument
    {
        public JADocument(JACatalog activeCatalog)
        {
            this.ActiveCatalog = activeCatalog;
        }

        public JACatalog ActiveCatalog { get; private set; }
    }
}
