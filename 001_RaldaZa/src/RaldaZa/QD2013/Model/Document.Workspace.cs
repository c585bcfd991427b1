using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The members of a document the main window (AppWorkspace) uses.
    /// </summary>
    partial class Document
    {
        private readonly DocumentDataPacket _dataPacket = new DocumentDataPacket();
        private readonly List<WjtzXm> _wjtzXms = new List<WjtzXm>();

        /// <summary>
        /// The workspace that shows this document; set by the workspace when it takes the
        /// document (DocumentWorkspace.Document) and kept after that workspace closes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public IDocumentWorkspace Workspace
        {
            get { return _workspace; }
            set { _workspace = value; }
        }

        [System.NonSerialized]
        private IDocumentWorkspace _workspace;

        public DocumentDataPacket DataPacket
        {
            get { return _dataPacket; }
        }

        /// <summary>
        /// The file adjustment items (文件调整项) of the document.
        /// </summary>
        public List<WjtzXm> WjtzXms
        {
            get { return _wjtzXms; }
        }

        /// <summary>
        /// The catalog of project types of the document; null when it has none.
        /// </summary>
        public GcCatalog GcTypeCatalog { get; set; }

        /// <summary>
        /// Whether the document was created from a template (模板, NewKind Template or FileTemplate).
        /// </summary>
        public bool IsOpenFromMb()
        {
            return this.NewKind == NewDocKind.Template || this.NewKind == NewDocKind.FileTemplate;
        }

        /// <summary>
        /// The calculation mode the document is calculated in.
        /// </summary>
        public int CalcModel { get; private set; }

        public void SetCalcModel(int calcModel)
        {
            CalcModel = calcModel;
        }

        /// <summary>
        /// The kind of document (报价/分析 form) it is, by its code: Lwbj, Rgfxs, Szfxs, 输水外线, Ltbj, Lbj,
        /// Bgdk; null for a plain project.
        /// </summary>
        public string DocumentKind { get; set; }

        public bool IsLwbj() { return DocumentKind == "Lwbj"; }

        public bool IsRgfxs() { return DocumentKind == "Rgfxs"; }

        public bool IsSzfxs() { return DocumentKind == "Szfxs"; }

        public bool Is输水外线() { return DocumentKind == "输水外线"; }

        public bool IsLtbj() { return DocumentKind == "Ltbj"; }

        public bool IsLbj() { return DocumentKind == "Lbj"; }

        public bool IsBgdk() { return DocumentKind == "Bgdk"; }

        /// <summary>
        /// Whether the document's file adjustments hold both the labour (人工, RG) and the
        /// labour-and-tools (GGJ) items.
        /// </summary>
        public bool ExistRgAndGgj()
        {
            return _wjtzXms.Any(x => x.Lsdm == "RG") && _wjtzXms.Any(x => x.Lsdm == "GGJ");
        }
    }
}
