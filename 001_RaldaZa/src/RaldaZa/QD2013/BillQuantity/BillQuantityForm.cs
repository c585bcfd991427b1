/*
 * Shows a project's items as a tree list with 单位, 组价方式, 合计定额费 and 清单名称 columns under a tool strip,
 * and is the view that the copy, display-settings and bill-check windows are opened against. Its
 * document, active catalog and copyable item lists are read through the workspace at call time,
 * and come back null or empty when no workspace is set. The xmlists getter walks every catalog of
 * the document. It reuses one cached XmList2 per parent item and refreshes only that list's active
 * flag on each read. The constructor only builds controls; Init, given a workspace, then binds the
 * context menu items.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RaldaZa.QD2013.QdViewShare;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using RaldaZa.UIControl;
using Newtonsoft.Json;
using DevExpress.XtraEditors.Controls;
using RaldaZa.QD2013.Data.Core.Material.Model;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.工程量.Actions;
namespace RaldaZa.QD2013.BillQuantity
{
    public partial class BillQuantityForm : BaseDocumentExpansionView, IElementSelector, IAddXmCopy
    {
        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus if that window
        /// is attached to the calling thread's message queue, and IntPtr.Zero otherwise.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();

        private DevExpress.XtraTab.XtraTabControl _tcExpansions;
        /// <summary>
        /// Typed with the same tab page and tab control classes as _tcExpansions, with
        /// IXmViewExpansion as its third type argument.
        /// </summary>
        private ExpansionsBandHelper<DevExpress.XtraTab.XtraTabPage, DevExpress.XtraTab.XtraTabControl, IXmViewExpansion> _expansionsBandHelper;
 
        //负责多重锁
        private int _pageSelectedChangeLock = Convert.ToInt32(false);


        private RaldaZa.QD2013.QdViewShare.MarkControl markControl;
        /// <summary>
        /// ToolStripControlHost is the WinForms wrapper that places an ordinary Control inside a
        /// ToolStrip.
        /// </summary>
        private ToolStripControlHost tsMark;
        /// <summary>
        /// These are public fields rather than properties, and both start false. Callers can set
        /// them directly, and the form gets no notification when they change.
        /// </summary>
        public bool ShowDefaultActivePage = false;
        public bool ShowZJMatchRate = false;

        private XmListType _XmListType;

        private XmItem _activeXmItem;
        /// <summary>
        /// Field initialisers run before the constructor body, so this stamp is taken when the form
        /// object is created, before InitializeComponent builds any control.
        /// </summary>
        private long _lastForceXmIdent = BillQuantity.GetPageSelectStamp();

        /// <summary>
        /// This is a private delegate field, not an event: only this class can invoke or replace
        /// it, and it stays null until a handler is assigned.
        /// </summary>
        private EventHandler _activeXmItemChanged;

        /// <summary>
        /// Convert.ToInt32(false) is 0, while true would give 1. This lock therefore starts in the
        /// released state, like _pageSelectedChangeLock.
        /// </summary>
        private int _nodeChangedLock = Convert.ToInt32(false);

        /// <summary>
        /// A WinForms timer raises Tick on the UI thread. Neither the constructor nor
        /// InitializeComponent creates one, so the field starts null.
        /// </summary>
        private System.Windows.Forms.Timer _delayRefushExpansionViewTimer;
        /// <summary>
        /// Left at the int default of 0, the same starting value that the two locks above get from
        /// Convert.ToInt32(false); _dyDeLock below starts at 0 as well.
        /// </summary>
        private int _gclSettingLock;
        /// <summary>
        /// Neither the constructor nor InitializeComponent creates this window, so it is null until
        /// something assigns it.
        /// </summary>
        private RaldaZa.QD2013.QdViewShare.基础数据导航.Forms.IntelligentDataNavigationFrm _intelligentDataNavigation;
        private int _dyDeLock;

        private JzzjQdFa _curJzzjQdfa;

        //定义key变量，不同编号可以共享key，易于后期的维护
        #region 定义部分分项固定key
        private string _jzzjQdfaPreKey = "JZZJQDFA_PRE_PROP_";

        /// <summary>
        /// 仅是作为分部分项节点的标识符。在实际的文件中并没有真正的存储。
        /// </summary>
        private string _jzzjQdfaRootKey = "JZZJQDFA_ROOT_PROP_";

        /// <summary>
        /// 人工费-分部分项节点
        /// </summary>
        private string _jzzjQdfaRgfKey = "JZZJQDFA_RGF_PROP_";

        /// <summary>
        /// 材料费-分部分项节点
        /// </summary>
        private string _jzzjQdfaClfKey = "JZZJQDFA_CLF_PROP_";

        /// <summary>
        /// 机械费-分部分项节点
        /// </summary>
        private string _jzzjQdfaJxfKey = "JZZJQDFA_JXF_PROP_";

        /// <summary>
        ///设备费-分部分项节点
        /// </summary>
        private string _jzzjQdfaSbfKey = "JZZJQDFA_SBF_PROP_";

        /// <summary>
        ///实体部分费-分部分项节点
        /// </summary>
        private string _jzzjQdfaStKey = "JZZJQDFA_ST_PROP_";

        /// <summary>
        /// 人材机部分费-分部分项节点
        /// </summary>
        private string _jzzjQdfaRcjKey = "JZZJQDFA_RCJ_PROP_";
        #endregion

        /// <summary>
        /// Only builds the controls and sets the caption. Everything that reads Workspace
        /// (iDocument, CurGcCatalog, xmlists, AddNewXm) still depends on the view being given a
        /// workspace later.
        /// </summary>
        public BillQuantityForm()
        {
            // Creates the tree, its four columns, the menu and the tool strip. It also assigns the
            // public Zjfs and Hjdefe columns and treeEditList, so all three are non-null once it
            // returns.
            InitializeComponent();
            // InitializeComponent never sets Text, so this constant is the caption the view starts
            // with.
            Text = ConstDefine.Const_BillQuantityViewName;
        }

        #region IAddXmCopy
        /// <summary>
        /// The field is readonly and created with the form: there is one model per view, and every
        /// caller shares and changes this same instance.
        /// </summary>
        private readonly CopyToModel _copyToModel = new CopyToModel();

        /// <summary>
        /// 复制项目到本视图
        /// </summary>
        public BillQuantityForm IBillquantitform
        {
            // Returns the form itself, so code that holds only the IAddXmCopy interface can reach
            // the concrete view type.
            get { return this; }
        }

        /// <summary>
        /// 复制时的匹配条件, kept for the life of the view so the dialog reopens with the last choice
        /// </summary>
        public CopyToModel CopyToModel
        {
            // Returns the readonly field, so repeated reads give the identical object, and a
            // caller that keeps it sees later changes made through the property.
            get { return this._copyToModel; }
        }

        /// <summary>
        /// 复制来源的目录, chosen in CopyProjectDataForm
        /// </summary>
        public GcCatalog Catalog { get; set; }
        #endregion

        public FbfxBandHelper BandHelper
        {
            // A new FbfxBandHelper over tlItems and this form is built on every read, so two reads
            // yield two different helper objects. Keep the reference if one helper must carry
            // state between calls.
            get { return new FbfxBandHelper(this.tlItems, this); }
        }

        /// <summary>
        /// Wired to tlItems.OnMouseWheelScroll in InitializeComponent. Its only work is on the
        /// HandlerCancel flag of the event arguments.
        /// </summary>
        private void tlItems_OnMouseWheelScroll(object sender, RaldaZa.UIControl.MouseWheelEventArgs e)
        {
            // If the flag is already set, an earlier handler has claimed this scroll, and the
            // method leaves it as it is.
            if (e.HandlerCancel) return;
            // Setting the flag marks the scroll as handled for any code that reads these arguments
            // after this handler returns.
            e.HandlerCancel = true;
        }

        #region 界面控件
        /// <summary>
        /// Owner of menuGCL, which InitializeComponent constructs with this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, docked at the bottom and 200 pixels high. pnlClient, docked to fill, takes the
        /// area left between this panel and the tool strip.
        /// </summary>
        public System.Windows.Forms.Panel pnlBottom;
        private RaldaZa.UIControl.cxSplitter cxSplitter1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colYDW;
        /// <summary>
        /// Assigned from AddColumn for the 单位 column, bound to field DW and 60 wide. The column
        /// object comes from the tree, not from a separate designer constructor.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBZ;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colZYXM;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CheckEditForZYXM;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit InplaceDefaultEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxForDW;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTJ;
        private System.Windows.Forms.Panel pnlClient;
        /// <summary>
        /// Public item tree. InitializeComponent docks it to fill pnlClient, turns on multi-select,
        /// adds its four columns, and attaches menuGCL and the wheel handler.
        /// </summary>
        public RaldaZa.UIControl.cxTreeListPlus tlItems;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _XMMC_;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxForLB;
        private System.Windows.Forms.ToolStripButton btnAddChild;
        private System.Windows.Forms.ToolStripButton btnPaste;
        private System.Windows.Forms.ToolStripButton btnImport;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnInsert;
        private System.Windows.Forms.ToolStripButton btnCut;
        private System.Windows.Forms.ToolStripButton btnHs;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton tsbtnSelectListingRation;
        private System.Windows.Forms.ToolStripButton btnDjhs;
        /// <summary>
        /// Public but not created in InitializeComponent, so it is null on a freshly constructed
        /// form.
        /// </summary>
        public System.Windows.Forms.ToolStripComboBox cboRationSelector;
        private System.Windows.Forms.ToolStripButton btnSelectMaterial;
        private System.Windows.Forms.ToolStripButton btnKdhs;
        private System.Windows.Forms.ToolStripButton btnFind;
        private System.Windows.Forms.ToolStripButton btnAppendItem;
        private System.Windows.Forms.ToolStripButton btnCrhs;
        private System.Windows.Forms.ToolStrip toolGCL;
        private System.Windows.Forms.ToolStripButton btnTonHs;
        private System.Windows.Forms.ToolStripButton btnGrHs;
        private System.Windows.Forms.ToolStripButton btnCgHs;
        private System.Windows.Forms.ToolStripButton btnKhs;
        private System.Windows.Forms.ToolStripButton btnCalcInfo;
        /// <summary>
        /// The context menu of tlItems, holding 筛选清单, 复制定额于相同清单 and 清单检查 in that order.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip menuGCL;
        private System.Windows.Forms.ToolStripMenuItem 增加分部小计ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工程量累加工程量到清单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 工程量系数调整ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 设置特征选项为ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 列表特征ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 文本特征ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重套ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 定额ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 定额类别ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 取消强制综合价ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excel导入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制换算应用于相同定额ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem 不合计工程量ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 合计工程量ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制定额应用于相同清单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 查找ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 合并ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 自定义清单合并ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 自定义定额合并ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 不计费ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 分类ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清单自动分类ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清单自定义分类ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 按名称ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 按编号ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清单检查ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存到补充定额ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 主材设备名称等于定额名称ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 转化ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem aToolStripMenuItem;
        /// <summary>
        /// Has no Click handler. Its Tag string is the only thing set on it besides its name and
        /// text.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem 筛选清单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem 工程量复制定额于相同清单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        /// <summary>
        /// Public, holding 导入 followed by 其它设置. With the tool strip's default top docking it sits
        /// above pnlClient.
        /// </summary>
        public System.Windows.Forms.ToolStrip toolStrip1;
        public System.Windows.Forms.ToolStripComboBox cboZJFS;
        private System.Windows.Forms.ToolStripButton btnDown;
        private System.Windows.Forms.ToolStripButton btnMoveUp;
        private System.Windows.Forms.ToolStripButton btnFirst;
        private System.Windows.Forms.ToolStripButton btnLast;
        private System.Windows.Forms.ToolStripButton 其它设置;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem 定额项转清单项ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riDW;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem 块恢复toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem 勾选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 不勾选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiDebug;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenOtherMatTable;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand15;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand17;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand18;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand19;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand20;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn17;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand21;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn18;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand22;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn19;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand23;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn20;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand24;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn21;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand25;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn22;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand26;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn23;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand27;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn24;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand28;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn25;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand29;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn26;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand30;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn27;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand31;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn28;
        private System.Windows.Forms.ToolStripButton tsbOpenCalcLib;
        private System.Windows.Forms.ToolStripMenuItem tsmBMYPX;
        private System.Windows.Forms.ToolStripMenuItem 清单编码ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清单排序ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 定额排序ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 按编号排序ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 按输入顺序排序ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddFx;
        private System.Windows.Forms.ToolStripMenuItem tsmiAutoHs;
        private System.Windows.Forms.ToolStripMenuItem 批量toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空所有标识ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空计算式ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 批量删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 批量替换ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 批量更新综合价组成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 批量设置主要项目ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 云套定额ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上传清单组价ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmi_计算变量表;
        private System.Windows.Forms.ToolStripButton btnVarInfos;
        private System.Windows.Forms.ToolStripMenuItem miUpdataGcl;
        private System.Windows.Forms.ToolStripButton btnJxtz;
        private System.Windows.Forms.ToolStripMenuItem 机械ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton 组价过滤;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem tsmiForceSetQdZhdj;
        private System.Windows.Forms.ToolStripMenuItem tsmiQdZhdjFs;
        private System.Windows.Forms.ToolStripMenuItem 批量删除相同清单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 更新控制价量价ToolStripMenuItem;
        public System.Windows.Forms.ToolStripComboBox cboGctzMode;
        private System.Windows.Forms.ToolStripButton tsbQddjfs;
        private System.Windows.Forms.ToolStripButton tsbXmtzHs;
        private System.Windows.Forms.ToolStripDropDownButton tsbDesc;
        private System.Windows.Forms.ToolStripMenuItem tsmiXmbmDesc;
        private System.Windows.Forms.ToolStripMenuItem tsmiXmmcDesc;
        private System.Windows.Forms.ToolStripMenuItem tsmiKzjdjDesc;
        private System.Windows.Forms.ToolStripMenuItem tsmiKzjhjDesc;
        private System.Windows.Forms.ToolStripMenuItem tsmiDjDesc;
        private System.Windows.Forms.ToolStripMenuItem tsmiHjDesc;
        private System.Windows.Forms.ToolStripMenuItem tsmiXflDesc;
        private System.Windows.Forms.ToolStripDropDownButton tsbAsc;
        private System.Windows.Forms.ToolStripMenuItem tsmiXmbmAsc;
        private System.Windows.Forms.ToolStripMenuItem tsmiXmmcAsc;
        private System.Windows.Forms.ToolStripMenuItem tsmiKzjdjAsc;
        private System.Windows.Forms.ToolStripMenuItem tsmiKzjhjAsc;
        private System.Windows.Forms.ToolStripMenuItem tsmiDjAsc;
        private System.Windows.Forms.ToolStripMenuItem tsmiHjAsc;
        private System.Windows.Forms.ToolStripMenuItem tsmiXflAsc;
        private System.Windows.Forms.ToolStripSplitButton simpleButton3;
        private System.Windows.Forms.ToolStripMenuItem 展开当前节点ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 展开全部ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 仅展开未组价清单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton simpleButton4;
        private System.Windows.Forms.ToolStripMenuItem 收缩当前节点ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 收缩全部ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 随机排序ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripButton tsbXmtzHsDebug;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private RaldaZa.UIControl.cxSplitter cxSplitter3;
        /// <summary>
        /// Public but not created in InitializeComponent, so it is null on a freshly constructed
        /// form.
        /// </summary>
        public RaldaZa.UIControl.cxTreeListPlus tlJzzjQdfa;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn29;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn31;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand33;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand34;
        private System.Windows.Forms.ToolStripMenuItem 保存到补充清单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 材料编码ToolStripMenuItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn30;
        #endregion

        /// <summary>
        /// 合计定额费列
        /// </summary>
        public DevExpress.XtraTreeList.Columns.TreeListColumn Hjdefe;

        /// <summary>
        /// 组价方式列
        /// </summary>
        public DevExpress.XtraTreeList.Columns.TreeListColumn Zjfs;

        /// <summary>
        /// 项目树的编辑表：其树即 tlItems
        /// </summary>
        public TreeEditList treeEditList;

        /// <summary>
        /// 按暂估价（ZXmJlItem）计量；否则按 XmJlItem
        /// </summary>
        public bool IsZCJ { get; set; }

        /// <summary>
        /// 分类模板（投资比例等本地数据）
        /// </summary>
        public ClassifyTempletFactory classifyTempletFactory { get; } = new ClassifyTempletFactory();

        /// <summary>
        /// 光标所在的行；没有时为 false
        /// </summary>
        public bool GetSelectNode(out TreeListNode node)
        {
            // FocusedNode is the single row holding the cursor. With MultiSelect turned on this
            // can differ from the set of selected rows, and only that one node is returned.
            node = this.tlItems.FocusedNode;
            return node != null;
        }

        /// <summary>
        /// The menu's items (筛选清单, ...) run their commands (Tag) once the view has a workspace.
        /// </summary>
        public override void Init(IDocumentWorkspace workspace)
        {
            // base.Init runs first, and the context menu items are passed to BandControls only
            // after it returns.
            base.Init(workspace);
            this.BandControls(this.menuGCL.Items);
        }

        /// <summary>
        /// 上次复制（CopyProjectDataForm）加上的项目
        /// </summary>
        public System.Collections.Generic.List<XmItem> GoldXmLists { get; } = new System.Collections.Generic.List<XmItem>();

        /// <summary>
        /// 可复制的项目表：工作区文档各类别中有下级项目的项目，各一张（活动类别的为活动的）
        /// </summary>
        public System.Collections.Generic.List<XmList2> xmlists
        {
            // Builds a fresh list on every read, but the XmList2 objects in it come from _xmlists,
            // so the same parent item yields the same wrapper each time. Example: catalog A, the
            // active one, holds x with 3 children and y with none, and catalog B holds z with 1
            // child. The result is [x's list with ActiveFlag true, z's list with ActiveFlag
            // false], and y is skipped.
            get
            {
                var lists = new System.Collections.Generic.List<XmList2>();
                Document document = this.iDocument;
                // With no workspace or no document, the getter returns an empty list rather than
                // null.
                if (document == null)
                    return lists;
                // Workspace is non-null here, since iDocument returned a document. active can
                // still be null when the workspace has no active catalog.
                GcCatalog active = this.Workspace == null ? null : this.Workspace.ActiveCatalog;
                foreach (GcCatalog catalog in RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchUtils.AllCatalogs(document))
                {
                    // Catalogs whose XmItems is null are skipped rather than treated as errors.
                    if (catalog.XmItems == null)
                        continue;
                    foreach (XmItem item in catalog.XmItems)
                    {
                        // Only items with at least one child become lists; null entries and leaf
                        // items are passed over.
                        if (item == null || item.XmItems == null || item.XmItems.Count == 0)
                            continue;
                        XmList2 list;
                        // The first time an item is seen, its XmList2 is created and cached. Later
                        // reads reuse it, so any state on the wrapper survives between calls.
                        if (!_xmlists.TryGetValue(item, out list))
                            _xmlists[item] = list = new XmList2(item);
                        // Set on every read, not only on creation, so a cached list follows the
                        // workspace when the active catalog changes.
                        list.XmList.ActiveFlag = catalog == active;
                        // Lists are added in catalog order, and by item order within each catalog,
                        // as AllCatalogs and XmItems yield them.
                        lists.Add(list);
                    }
                }
                // The caller owns the returned list: adding or removing entries does not touch the
                // cache, though the XmList2 objects inside are the cached ones.
                return lists;
            }
        }

        /// <summary>
        /// Keyed by the XmItem object itself. Entries are added only by the xmlists getter, and
        /// nothing in this class removes them.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<XmItem, XmList2> _xmlists = new System.Collections.Generic.Dictionary<XmItem, XmList2>();

        /// <summary>
        /// 在工作区的活动类别末尾加一个名为 name 的项目
        /// </summary>
        public XmItem AddNewXm(string name)
        {
            // The new item has only MC set, and name is stored as given, including null or empty.
            XmItem item = new XmItem { MC = name };
            GcCatalog catalog = this.Workspace == null ? null : this.Workspace.ActiveCatalog;
            // Without a workspace or an active catalog, the item is still returned but belongs to
            // no catalog. Example: in an active catalog holding 3 items, the new one becomes the
            // 4th.
            if (catalog != null)
                catalog.XmItems.Add(item);
            // The same object that was added is returned, so the caller can fill in further fields
            // on it in place.
            return item;
        }

        /// <summary>
        /// 视图工作区的文档；没有时为 null
        /// </summary>
        public Document iDocument
        {
            // Read afresh on each access, so it always follows the workspace's current document.
            get { return this.Workspace == null ? null : this.Workspace.Document; }
        }

        /// <summary>
        /// 导入: the window that copies the items of the project's lists into this view (CopyProjectDataForm).
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // Hands over the view itself rather than only its workspace.
            CopyProjectDataForm.InitAndShow(this);
        }

        /// <summary>
        /// 其它设置: the display settings window (预览内容设置) on this view's workspace, beside the view.
        /// </summary>
        private void 其它设置_Click(object sender, EventArgs e)
        {
            // Places the window 40 pixels right of and below the view's own position: a view at
            // Left 100, Top 50 gives 140, 90. Left and Top are measured relative to the view's
            // container.
            OtherDisplayConfigForm.GetInstance().Init(this, this.Left + 40, this.Top + 40, this.Workspace);
        }

        /// <summary>
        /// 复制定额于相同清单: the copy window on this view's workspace.
        /// </summary>
        private void 工程量复制定额于相同清单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Workspace is assigned in the object initializer, before Init runs on the window.
            using (var form = new RaldaZa.QD2013.工程量.右键菜单窗体.复制定额于相同清单窗体 { Workspace = this.Workspace })
            {
                form.Init();
                // ShowDialog is modal, with this view as owner, and blocks until the window
                // closes. Only then does the using block dispose it.
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// 清单检查: the bill check window on this view and its workspace (one at a time, above the main window).
        /// </summary>
        private void 清单检查ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The window is not disposed here. Each click reassigns WorkSpace and ParentView and
            // calls Init again before Show.
            var form = RaldaZa.QD2013.工程量.右键菜单窗体.清单检查.GetInstance();
            form.WorkSpace = this.Workspace;
            form.ParentView = this;
            form.Init();
            // Show returns at once, so this handler ends while the check window stays open, still
            // holding references to this view and its workspace.
            form.Show();
        }

        /// <summary>
        /// The controls the form's code uses: the item tree (with its 单位, 组价方式, 合计定额费 and 清单名称 columns) over
        /// the bottom panel, the tree's menu and the tool strip (导入, 其它设置).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlClient = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.tlItems = new RaldaZa.UIControl.cxTreeListPlus();
            this.menuGCL = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.筛选清单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.工程量复制定额于相同清单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清单检查ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.其它设置 = new System.Windows.Forms.ToolStripButton();
            this.btnImport = new System.Windows.Forms.ToolStripButton();
            this.pnlClient.SuspendLayout();
            this.SuspendLayout();
            // tlItems
            this.tlItems.Name = "tlItems";
            this.tlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlItems.OptionsSelection.MultiSelect = true;
            this.colDW = this.tlItems.AddColumn("单位", "DW", 60, false);
            this.Zjfs = this.tlItems.AddColumn("组价方式", "zjfs", 60, false);
            this.Zjfs.Name = "Zjfs";
            this.Hjdefe = this.tlItems.AddColumn("合计定额费", "hjdefe", 80, false, true);
            this.Hjdefe.Name = "Hjdefe";
            this.tlItems.AddColumn("清单名称", "qmc", 160, false).Name = "qmc";
            this.tlItems.ContextMenuStrip = this.menuGCL;
            this.tlItems.OnMouseWheelScroll += this.tlItems_OnMouseWheelScroll;
            this.treeEditList = new TreeEditList(this.tlItems);
            // menuGCL
            this.筛选清单ToolStripMenuItem.Name = "筛选清单ToolStripMenuItem";
            this.筛选清单ToolStripMenuItem.Text = "筛选清单";
            this.筛选清单ToolStripMenuItem.Tag = "工作特征.筛选清单";
            // 复制定额于相同清单 opens the copy window (复制定额于相同清单窗体)
            this.工程量复制定额于相同清单ToolStripMenuItem.Name = "工程量复制定额于相同清单ToolStripMenuItem";
            this.工程量复制定额于相同清单ToolStripMenuItem.Text = "复制定额于相同清单";
            this.工程量复制定额于相同清单ToolStripMenuItem.Click += this.工程量复制定额于相同清单ToolStripMenuItem_Click;
            // 清单检查 opens the bill check window (清单检查)
            this.清单检查ToolStripMenuItem.Name = "清单检查ToolStripMenuItem";
            this.清单检查ToolStripMenuItem.Text = "清单检查";
            this.清单检查ToolStripMenuItem.Click += this.清单检查ToolStripMenuItem_Click;
            this.menuGCL.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.筛选清单ToolStripMenuItem, this.工程量复制定额于相同清单ToolStripMenuItem, this.清单检查ToolStripMenuItem });
            this.menuGCL.Name = "menuGCL";
            // toolStrip1: 其它设置 opens the display settings (OtherDisplayConfigForm)
            this.其它设置.Name = "其它设置";
            this.其它设置.Text = "其它设置";
            this.其它设置.Click += this.其它设置_Click;
            // btnImport: 导入 opens the copy window (CopyProjectDataForm)
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "导入";
            this.btnImport.Click += this.btnImport_Click;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnImport, this.其它设置 });
            this.toolStrip1.Name = "toolStrip1";
            // pnlClient
            this.pnlClient.Controls.Add(this.tlItems);
            this.pnlClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlClient.Name = "pnlClient";
            // pnlBottom
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Height = 200;
            this.pnlBottom.Name = "pnlBottom";
            // BillQuantityForm
            this.Controls.Add(this.pnlClient);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.toolStrip1);
            this.Name = "BillQuantityForm";
            this.pnlClient.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The material lines a price change is being made for (null when none is under way).
        /// </summary>
        public System.Collections.Generic.IEnumerable<HLItem> SelectedHlItems { get; set; }

        /// <summary>
        /// The catalog the view shows: the workspace's active catalog (null without a workspace).
        /// </summary>
        public GcCatalog CurGcCatalog
        {
            // Uses the same expression as AddNewXm and xmlists, so all three see the same catalog
            // at any given moment.
            get { return this.Workspace == null ? null : this.Workspace.ActiveCatalog; }
        }
    }

    /// <summary>
    /// 项目树的编辑表
    /// </summary>
    public class TreeEditList
    {
        /// <summary>
        /// Stores the tree it is given. The form passes tlItems, a cxTreeListPlus, as this
        /// cxTreeList.
        /// </summary>
        public TreeEditList(cxTreeList treeList)
        {
            this.TreeList = treeList;
        }

        /// <summary>
        /// The setter is private, so the tree is fixed once the object is constructed.
        /// </summary>
        public cxTreeList TreeList { get; private set; }
    }

    /// <summary>
    /// 分类模板：其本地数据（名称 → 值）
    /// </summary>
    public class ClassifyTempletFactory
    {
        /// <summary>
        /// Created once per factory. The getter-only property prevents replacing the dictionary but
        /// not changing its entries. Keys use the default string comparer, which is ordinal and
        /// case-sensitive, and a null key throws ArgumentNullException.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, object> LocalDataSource { get; } = new System.Collections.Generic.Dictionary<string, object>();
    }
}
