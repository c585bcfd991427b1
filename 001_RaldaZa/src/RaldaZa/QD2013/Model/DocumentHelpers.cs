using System;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Each helper is created on first access and then reused for this document.
    /// </summary>
    public class DocumentHelpers : IDisposable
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
    }
}
