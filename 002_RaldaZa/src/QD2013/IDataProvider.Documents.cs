using System;
using System.Collections;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The members of IDataProvider that take or give a document or a document workspace.
    /// </summary>
    public partial interface IDataProvider
    {
        DocumentWorkspace CurrentDocumentWorkspace { get; set; }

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

        /// <summary>
        /// Checks and saves the document; the saved file's name, null when it was not saved.
        /// </summary>
        string CheckAndSaveDocument(Document document);

        /// <summary>
        /// Checks and saves the document within the transaction; null when it was not saved.
        /// </summary>
        string CheckAndSaveDocument(Document document, SqlTran sqlTran);

        /// <summary>
        /// Calculates the document as the arguments ask; callback is called when a background
        /// calculation ends.
        /// </summary>
        IAsyncResult DoCalcDocumentBackground(DoCalcEventArgs e, AsyncCallback callback = null);

        /// <summary>
        /// The document's index analysis records of the command (e.g. ZbfxIndex.Index.HesRgfxsValue).
        /// </summary>
        IList GetZbfxByCommand(Document document, string command);
    }
}
