using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The members of IDataProvider that take or give a document or a document workspace.
    /// </summary>
    public partial interface IDataProvider
    {
        DocumentWorkspace CurrentDocumentWorkspace { get; }

        DocumentWorkspace AddNewDocumentWorkspace();

        void FreeDocumentWorkspace(DocumentWorkspace documentWorkspace);

        /// <summary>
        /// Opens the document, or the file, in a new document workspace that becomes the current one;
        /// false when it cannot be opened.
        /// </summary>
        bool OpenDocument(Document document, bool addToMruList);

        bool OpenDocument(string fileName, bool addToMruList);

        void LoadDefaultSetting(Document document);

        /// <summary>
        /// Each Load...Setting applies the document's active setting of its kind and returns whether one
        /// was loaded.
        /// </summary>
        bool LoadGcActiveFeeRateSetting(Document document, bool isActive);

        bool LoadFyActiveFeeRateSetting(Document document, bool isActive);

        bool LoadGcActivePriceFormSetting(Document document, bool isActive);

        bool LoadPriceFormSetting(Document document);

        bool LoadRfTypesSetting(Document document, bool isActive);

        bool LoadPriceAdjustSettingsSetting(Document document);

        void DoCalcDocumentEx(Document document);

        void RaiseDocumentChangedEvent(object sender, Document document);

        void RaiseDocumentClosedEvent(Document document);
    }
}
