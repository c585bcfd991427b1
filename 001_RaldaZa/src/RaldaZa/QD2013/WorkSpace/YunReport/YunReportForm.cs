namespace RaldaZa.QD2013.WorkSpace.YunReport
{
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto;
    using RaldaZa.QD2013.QDWCFService.ClientProxy;
    using RaldaZa.Tools.DesEncrypt;
    using RaldaZa.UIControl;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class YunReportForm : CalmeVik.CxLayeredForm
    {
        public IDocumentWorkspace _workspace;
        private readonly string productCode;
        private string modeName;
        /// <summary>
        /// Readonly, so it is set only during construction and the form uses one service instance
        /// for its whole life.
        /// </summary>
        private readonly RaldaZa.QD2013.QDBusiness.企业数据.数据编制平台.YunReportAPI _service;
        /// <summary>
        /// Null until assigned, so code that reads it must check first.
        /// </summary>
        private List<RaldaZa.QD2013.QDBusiness.企业数据.YunReportDto.ReportItem> _currentItems;
        private Image _originalImage;
        private Panel _scrollPanel;
        private float _zoom;
        /// <summary>
        /// One StringFormat per form, reused across draws; readonly fixes only the reference, and
        /// its settings can still change.
        /// </summary>
        private readonly StringFormat drawFormat;
        /// <summary>
        /// Static, so every form shares these brushes for the life of the process; disposing them
        /// from one instance would break drawing in all the others.
        /// </summary>
        private static readonly Brush DodgerBlueBrush;
        private static readonly Brush WhiteBrush;
        private IContainer components;
        private TreeListBand bandNodeName;
        private TreeListBand bandTotalBuildingArea;
        private TreeListBand bandLandArea;
        private TreeListBand bandAboveGroundArea;
        private TreeListBand bandUndergroundArea;
        private TreeListBand bandOutdoorArea;
        private ImageList imageList1;
        private Panel pnlBox;
        private SplitContainer splitMain;
        private RaldaZa.UIControl.cxSplitter cxSplitter1;
        private Panel pnlReports;
        private cxTreeListPlus treeListReport;
        private TreeListBand treeListBand2;
        private TreeListColumn treeListColumn2;
        private TreeListBand treeListBand3;
        private TreeListColumn treeListColumn3;
        private Panel panel3;
        private Button btnInvert;
        private Button btnNone;
        private Button btnAll;
        private Label label2;
        private Panel pnlReportScheme;
        private Panel panel2;
        public TreeView tvSchemes;
        private Panel panel1;
        private Label label1;
        private PictureBox picPreview;
        private Panel pnlZoom;
        private Button btnZoomIn;
        private Button btnZoomOut;
        private Label lblZoom;
        private Panel panel4;
        private Label label3;
        private Panel pnlBottom;
        private Label lblSelectedPrefix;
        private Label lblSelectedCount;
        private Label lblSelectedSuffix;
        private Panel panel5;
        private CalmeVik.GradientButton btnDownload;
        private CalmeVik.GradientButton btnClose;
        private CalmeVik.GradientButton btnSync;
        private Panel panel6;
        private Panel panel7;

        private void tvSchemes_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
        }
    }
}
