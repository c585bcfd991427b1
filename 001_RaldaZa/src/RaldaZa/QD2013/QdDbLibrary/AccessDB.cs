using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdDbLibrary
{
    /// <summary>
    /// The working store of an open document, where the fee adjustment writes the items it
    /// changes: the document itself, kept in memory until the project is saved.
    /// </summary>
    public class AccessDB
    {
        public AccessDB(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }
    }
}
