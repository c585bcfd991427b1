/*
 * Builds a project comparison window with a top bar for choosing the project to compare, a catalog
 * tree on the left, and a two-tab area on the right holding tree lists for item comparison and for
 * labour and material comparison. The constructor runs InitializeComponent first so that every
 * control exists. It then stores the document, creates the band helper and the project helper, and
 * loads two optional XML files. If either file is absent, its field stays null. Many fields hold
 * selection state, checked-catalog lists, totals and column lists that the form's handlers share.
 * Tab switches in the right-hand area go to tabControl1_Selected, and ScaleControl is overridden
 * with an empty body.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.ProjectManager;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.Model.Analyze;
using System.IO;
using RaldaZa.Framework.Core;
using QdAnalyze;
using DevExpress.XtraTreeList;
namespace GcZjZbApp.AnalyzeReport.Forms
{
    public partial class ZbCompareForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The document passed to the constructor. Its FileDir locates the SYS folder from which
        /// the saved comparison list is read, and the same instance is handed to ZbProjectHelper,
        /// so the form and the helper work on one document.
        /// </summary>
        private Document _document;
        private IEnumerable<QdAnalzeItem> _elements;
        private IEnumerable<QdAnalzeItem> _clelements;
        private List<RaldaZa.QD2013.Model.Analyze.Gcregion> _zbdbSj;
        public double PczUp;
        public double PczDown;
        private ZbProjectHelper ZbPrjHelper;
        private double TotalZj;
        private double TotalTzxsJe;
        public NodeName _selectNode;
        private bool IsCheckYchz = false;
        private bool IsCheckSjgl = false;
        private bool QjzIsCheckYchz = false;
        private bool QjzIsCheckSjgl = false;
        private int _expandLevel = 1;//经济指标默认显示层级
        /// <summary>
        /// Starts as an empty list rather than null, so it can be added to or iterated straight
        /// after construction. qjzCheckedCatalogs on the next line follows the same rule and is a
        /// separate list instance, so checks recorded in one list do not appear in the other.
        /// </summary>
        private List<RaldaZa.QD2013.Model.GcCatalog> checkedCatalogs = new List<RaldaZa.QD2013.Model.GcCatalog>();
        private List<RaldaZa.QD2013.Model.GcCatalog> qjzCheckedCatalogs = new List<RaldaZa.QD2013.Model.GcCatalog>();

        /// <summary>
        /// Filled in the constructor by deserializing SYS/BdkProjecListModel.xml under the document
        /// folder. It stays null when that file does not exist, so any reader must test for null
        /// before use.
        /// </summary>
        private List<QdAnalyzeReport.ZbCompareExportItem> _bdkProjectListModels;
        private List<ProjectListModel> _projectListModels;
        private List<ProjectListModel> _qjzProjectListModels;
        /// <summary>
        /// 全局链接项目对比数据
        /// </summary>
        private List<Gcregion> _qjzCompareList;
        /// <summary>
        /// 全局链接项目材料数据
        /// </summary>
        private List<RaldaZa.QD2013.Model.Analyze.Gcregion> _qjzClCompareList;
        /// <summary>
        /// 建筑专业对比项目页表格字段
        /// </summary>
        private List<GcTzColumn> _JzzXmColumns;
        /// <summary>
        /// 建筑专业对比材料页表格字段
        /// </summary>
        private List<GcTzColumn> _JzzCLColumns;
        /// <summary>
        /// 全局链接项目对比项目页表格字段
        /// </summary>
        private List<GcTzColumn> _QjzXmColumns;
        /// <summary>
        /// 全局链接项目对比材料页表格字段
        /// </summary>
        private List<GcTzColumn> _QjzClColumns;

        private List<System.Guid> guids;

        private int _importtype;

        private List<ProjectInfo> _projects;
        private QdAnalzeItem _selectItem;
        private QdAnalzeItem _selectClItem;
        /// <summary>
        /// Parsed in the constructor from data\sys\JsKjLibrary.xml under the resource path, only
        /// when that file exists; otherwise it remains null.
        /// </summary>
        XDocument JskjLibrary;
        private ZbCompareHelper _zbCompareHelper;
        private ViewHelper.ViewListBandHelper _helper;

        /// <summary>
        /// 上一个显示的项目详情数据
        /// </summary>
        private QdAnalzeItem _lastXmDetailItem;

        /// <summary>
        /// 标记是否正在绑定项目详情
        /// </summary>
        private bool _isBindingXmDetail;

        #region 颜色方案常量

        /// <summary>
        /// 比较列背景色方案（5种轮询）
        /// </summary>
        private static readonly CompareBandColorScheme[] CompareBandColorSchemes = new[]
        {
            new CompareBandColorScheme(Color.FromArgb(255, 243, 168, 173), Color.Black),
            new CompareBandColorScheme(Color.FromArgb(255, 199, 239, 206), Color.FromArgb(255, 0, 97, 0)),
            new CompareBandColorScheme(Color.FromArgb(255, 164, 220, 246), Color.FromArgb(255, 156, 101, 0)),
            new CompareBandColorScheme(Color.FromArgb(255, 227, 157, 255), Color.FromArgb(255, 170, 82, 255)),
            new CompareBandColorScheme(Color.FromArgb(255, 155, 246, 211), Color.FromArgb(255, 0, 101, 196))
        };

        #endregion

        #region 静态属性

        /// <summary>
        /// Declared static, so one value is shared by every instance of this form rather than held
        /// per window.
        /// </summary>
        private static ZbCompareForm _form = null;

        #endregion


        /// <summary>
        /// 初始化标志
        /// </summary>
        private bool initing = true;

        #region 界面控件

        /// <summary>
        /// Container that owns imgList1, which is constructed with it in InitializeComponent, so
        /// disposing the container also disposes that image list.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docked to the top with a height of 36, it holds the label, the combo box, the browse
        /// button and the comparison button. It is added to the form after splitContainer1, so
        /// under WinForms dock ordering it is laid out first and the split container fills the
        /// remaining area below it.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand Check;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand18;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand21;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand22;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand14;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand15;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand16;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand17;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand19;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand20;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand27;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand28;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand30;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand31;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand32;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand40;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand41;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand82;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand83;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand84;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand85;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand86;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand87;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand88;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand89;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand90;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand91;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand92;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand69;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand70;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand71;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand72;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand73;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand74;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand75;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand76;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand77;
        private System.Windows.Forms.ContextMenuStrip lvItemPopupMenu;
        private System.Windows.Forms.ToolStripMenuItem 展开ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 收缩ToolStripMenuItem;
        /// <summary>
        /// Captioned "浏览…" and docked left. It ends up to the right of comboBox1 because, in
        /// panel1, controls added later are docked earlier and sit nearer the left edge.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        /// <summary>
        /// Fills the area under panel1. Panel1 holds tvGcCatalog on the left and Panel2 holds
        /// tabControl2 on the right.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Public, created with the components container as its owner, so it is disposed together
        /// with that container.
        /// </summary>
        public System.Windows.Forms.ImageList imgList1;
        /// <summary>
        /// Docked left with a width of 240. It sits between label2 ("对比工程", width 70) and
        /// btnBrowse, following the reverse order in which the three were added to panel1.
        /// </summary>
        private CalmeVik.CxComboBox comboBox1;
        private System.Windows.Forms.Label label2;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand25;
        private DevExpress.XtraTreeList.Columns.TreeListBand DW;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand43;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand105;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand23;
        /// <summary>
        /// Fills Panel1 of splitContainer1, forming the left side of the window beside the
        /// comparison tabs.
        /// </summary>
        private CalmeVik.ImageCheckTreeView tvGcCatalog;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand79;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand80;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand56;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand55;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand53;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand78;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand66;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand67;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand112;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand113;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand109;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand62;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        /// <summary>
        /// Captioned "项目对比" and the only control in panel1 docked to the right; the other three
        /// stack from the left edge.
        /// </summary>
        private CalmeVik.GradientButton btnXmDb;
        /// <summary>
        /// Holds the XmzCompare and tabPage2 pages in that order. Its Selected event is wired to
        /// tabControl1_Selected, so that handler runs on every tab change here.
        /// </summary>
        private CalmeVik.CxTabControl tabControl2;
        private System.Windows.Forms.TabPage XmzCompare;
        private System.Windows.Forms.Panel XmzCompareXm;
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Fills the XmzCompare tab page, captioned "项目对比", the first page of tabControl2.
        /// </summary>
        public CalmeVik.CxSkinTreeListPlus JzXmCompareTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn65;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn17;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn18;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn19;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn20;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn66;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn25;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit7;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit8;
        private CalmeVik.CxTabControl tabControl3;
        private System.Windows.Forms.TabPage tabPage4;
        public CalmeVik.CxSkinTreeListPlus JzXmTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn21;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn23;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colXMTZ;
        public DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn22;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTzxsGcl;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn24;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn26;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn27;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn28;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn49;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel XmzCompareGl;
        /// <summary>
        /// Fills tabPage2, captioned "工料对比", the second page of tabControl2.
        /// </summary>
        public CalmeVik.CxSkinTreeListPlus JzClCompareTree;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand34;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand42;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand106;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand26;
        private DevExpress.XtraTreeList.Columns.TreeListBand DqGlName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn67;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn68;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn45;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn30;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn44;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn47;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn46;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand68;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand100;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand54;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand101;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand102;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand108;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand58;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand59;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand110;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand60;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.ToolStrip lvToolBar;
        private System.Windows.Forms.ToolStripSplitButton tsBtnLayout;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private DevExpress.XtraEditors.SimpleButton btnSjgl;
        private DevExpress.XtraEditors.SimpleButton rbtRefresh;
        private CalmeVik.CxComboBox cbxLevel;
        private CalmeVik.CxComboBox JzzItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private CalmeVik.CxCheckBox cbDataNull;
        private CalmeVik.GradientButton btnJzpc;
        private CalmeVik.GradientButton JzzExcelExport;
        private CalmeVik.GradientButton btnYchz;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand97;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand98;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand99;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand114;
        private DevExpress.XtraTreeList.Columns.TreeListBand DqGcName;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand57;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand95;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand96;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand115;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand116;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand94;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand117;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand118;
        private CalmeVik.CxCheckedComboBox cxCheckedComboBox1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand24;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand29;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand33;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand35;
        private DevExpress.XtraTreeList.Columns.TreeListBand 项目特征;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand37;
        private DevExpress.XtraTreeList.Columns.TreeListBand bandTzxsGcl;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand38;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand36;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand39;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand63;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand81;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand93;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand107;
        private CalmeVik.CxCheckedComboBox cxCheckedComboBox2;
        private CalmeVik.CxTabControl tabControl4;
        private System.Windows.Forms.TabPage tabPage5;
        public CalmeVik.CxSkinTreeListPlus JzClTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn32;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn33;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn36;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn34;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn31;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn41;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn35;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn42;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn43;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn39;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn40;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn48;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit11;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand44;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand45;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand46;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand64;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand47;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand49;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand50;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand48;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand65;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand51;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand52;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand103;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand61;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand104;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand111;

        #endregion

        /// <summary>
        /// InitializeComponent runs before anything else so the controls exist before the helpers
        /// or style setup touch them. The constructor then keeps the document, creates the band
        /// helper and the project helper, and loads the two optional XML files. Either file may be
        /// missing, which leaves JskjLibrary or _bdkProjectListModels null. If JsKjLibrary.xml is
        /// present but is not well-formed XML, XDocument.Parse throws and the exception escapes the
        /// constructor.
        /// </summary>
        public ZbCompareForm(Document document)
        {
            InitializeComponent();
            _document = document;
            _helper = new ViewHelper.ViewListBandHelper();
            ZbPrjHelper = new ZbProjectHelper(document);
            // The resource path is joined with a backslash, and the document folder below with a
            // forward slash; Windows file APIs accept both separators. The file is read whole as
            // UTF-8 text and then parsed in one step.
            if (File.Exists(CommonBaseMethods.ResourcePath() + @"\data\sys\JsKjLibrary.xml"))
                JskjLibrary = XDocument.Parse(File.ReadAllText(CommonBaseMethods.ResourcePath() + @"\data\sys\JsKjLibrary.xml", Encoding.UTF8));
            // The path is the document's FileDir plus /SYS/BdkProjecListModel.xml. Checking
            // File.Exists first lets a document without this file still open the form, with the
            // list left null.
            if (File.Exists(this._document.FileDir + "/SYS/BdkProjecListModel.xml"))
                this._bdkProjectListModels = LorraLor.XmlHelper.Deserialize<List<QdAnalyzeReport.ZbCompareExportItem>>(this._document.FileDir + "/SYS/BdkProjecListModel.xml");

            // 初始化树的样式
            InitTreeListStyle();
        }

        /// <summary>
        /// 初始化所有 TreeList 的样式
        /// </summary>
        private void InitTreeListStyle()
        {
        }
        /// <summary>
        /// Creates the top bar, the split container, the catalog tree, the tab control with its two
        /// pages and their tree lists, the image list and the tooltip controller, then sets
        /// docking, captions and sizes. Layout is suspended while controls are added and resumed
        /// with false, so no layout pass is forced at that call. The client area is set to 1000 by
        /// 640, and the window title is "指标对比".
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel1 = new System.Windows.Forms.Panel();
            label2 = new System.Windows.Forms.Label();
            comboBox1 = new CalmeVik.CxComboBox();
            btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            btnXmDb = new CalmeVik.GradientButton();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            tvGcCatalog = new CalmeVik.ImageCheckTreeView();
            tabControl2 = new CalmeVik.CxTabControl();
            XmzCompare = new System.Windows.Forms.TabPage();
            JzXmCompareTree = new CalmeVik.CxSkinTreeListPlus();
            tabPage2 = new System.Windows.Forms.TabPage();
            JzClCompareTree = new CalmeVik.CxSkinTreeListPlus();
            imgList1 = new System.Windows.Forms.ImageList(components);
            toolTipController1 = new DevExpress.Utils.ToolTipController();
            SuspendLayout();

            label2.Text = "对比工程";
            label2.Dock = System.Windows.Forms.DockStyle.Left;
            label2.Width = 70;
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            comboBox1.Dock = System.Windows.Forms.DockStyle.Left;
            comboBox1.Width = 240;
            btnBrowse.Text = "浏览…";
            btnBrowse.Dock = System.Windows.Forms.DockStyle.Left;
            btnXmDb.Text = "项目对比";
            btnXmDb.Dock = System.Windows.Forms.DockStyle.Right;
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Height = 36;
            panel1.Controls.AddRange(new System.Windows.Forms.Control[] { btnXmDb, btnBrowse, comboBox1, label2 });

            tvGcCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            JzXmCompareTree.Dock = System.Windows.Forms.DockStyle.Fill;
            JzClCompareTree.Dock = System.Windows.Forms.DockStyle.Fill;
            XmzCompare.Text = "项目对比";
            XmzCompare.Controls.Add(JzXmCompareTree);
            tabPage2.Text = "工料对比";
            tabPage2.Controls.Add(JzClCompareTree);
            tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl2.TabPages.Add(XmzCompare);
            tabControl2.TabPages.Add(tabPage2);
            tabControl2.Selected += tabControl1_Selected;
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Panel1.Controls.Add(tvGcCatalog);
            splitContainer1.Panel2.Controls.Add(tabControl2);

            Controls.Add(splitContainer1);
            Controls.Add(panel1);
            Text = "指标对比";
            ClientSize = new System.Drawing.Size(1000, 640);
            ResumeLayout(false);
        }


        /// <summary>
        /// Overriding ScaleControl with an empty body skips the base implementation. As a result,
        /// automatic scaling does not adjust this form's own location, size, padding or margin,
        /// while child controls are still scaled through their own ScaleControl calls.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
        }

        /// <summary>
        /// Despite its name, this handler is attached to tabControl2.Selected in
        /// InitializeComponent. It runs each time a page of tabControl2 is selected, and its body
        /// is empty.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
        }
    }
}
