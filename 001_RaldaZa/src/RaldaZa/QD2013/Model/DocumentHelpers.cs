using System;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Each helper is created on first access and then reused for this document.
    /// </summary>
    public partial class DocumentHelpers : IDisposable
    {
        private Document _document;
        private CljgHelper _cljgHelper;
        private DeHsBmHelper _deHsBmHelper;
        private QdBmHelper _qdBmHelper;
        private QfLbHelper _qfLbHelper;

        public DocumentHelpers(Document document)
        {
            this._document = document;
        }

        /// <summary>
        /// Helpers never accessed are still null, so they are not created just to be disposed.
        /// </summary>
        public void Dispose()
        {
            if (this._cljgHelper != null) this._cljgHelper.Dispose();
            if (this._qfLbHelper != null) this._qfLbHelper.Dispose();
        }

        /// <summary>
        /// The document these helpers work for.
        /// </summary>
        public Document Document
        {
            get { return this._document; }
        }

        public CljgHelper CljgHelper
        {
            get { return this._cljgHelper ?? (this._cljgHelper = new CljgHelper(this._document)); }
        }

        public DeHsBmHelper DeHsBmHelper
        {
            get { return this._deHsBmHelper ?? (this._deHsBmHelper = new DeHsBmHelper(this._document)); }
        }

        public QfLbHelper QfLbHelper
        {
            get { return this._qfLbHelper ?? (this._qfLbHelper = new QfLbHelper(this._document)); }
        }

        public QdBmHelper QdBmHelper
        {
            get { return this._qdBmHelper ?? (this._qdBmHelper = new QdBmHelper(this._document)); }
        }

        /// <summary>
        /// The program's folder under the user's temp folder (created when missing), ending in a
        /// separator, so that a name can be appended.
        /// </summary>
        public string GetTempDir()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "RaldaZa");
            System.IO.Directory.CreateDirectory(dir);
            return dir + System.IO.Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Writes the document, as it is, to fileName (its folder is created when missing),
        /// without the checks and side files of Document.SaveTo.
        /// </summary>
        public void SaveTempToFile(string fileName)
        {
            string dir = System.IO.Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }
            using (var stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                this._document.SaveToStream(stream);
            }
        }

        /// <summary>
        /// Whether fileName lies in the user's temp folder, or, with onlyOwnDir, in the
        /// program's own folder there (GetTempDir).
        /// </summary>
        public bool CheckFileInUserTemp(string fileName, bool onlyOwnDir)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }
            string dir = onlyOwnDir ? this.GetTempDir() : System.IO.Path.GetTempPath();
            string full = System.IO.Path.GetFullPath(fileName);
            return full.StartsWith(System.IO.Path.GetFullPath(dir), StringComparison.OrdinalIgnoreCase);
        }
    }
}
