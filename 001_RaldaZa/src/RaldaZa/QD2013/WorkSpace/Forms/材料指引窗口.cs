/*
 * Runs the material guide window: JgclMatchHelper matches the current unit's materials, the tree
 * lists one row per match, and the focused row's entry feeds the main-material, scope-material and
 * bill-calculation pages. Nearly every control change ends in RefreshData, which does nothing
 * unless AllowRefresh passes. When it passes, it re-matches, rebuilds the tree and refocuses it,
 * and the refocus redraws the detail pages through RefreshDetailJgcl. Adding a bill item and
 * replacing a main material change the workspace as undoable history steps, with a project
 * recalculation. GetInstance keeps one window at a time in the static _form, and all instances
 * share the static _workspace.
 */
namespace RaldaZa.QD2013.WorkSpace.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using RaldaZa.Framework.Core;
    using RaldaZa.Framework.Core.Serialization;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.Model.材料;
    using RaldaZa.QD2013.Model.工具类;
    using RaldaZa.QD2013.QDBusiness;
    using RaldaZa.QD2013.QDBusiness.材料指引;
    using RaldaZa.QD2013.WorkSpace;
    using RaldaZa.QD2013.WorkSpace.Common;
    using RaldaZa.QD2013.WorkSpace.Forms.材料指引;
    using RaldaZa.UIControl;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using ClGuideFilterRange = RaldaZa.QD2013.QDBusiness.材料指引.FilterRange;

    public partial class 材料指引窗口 : Form
    {
        /// <summary>
        /// Fore colour for enabled buttons. Field initializers run before InitializeComponent, so
        /// GetBtnColor can already read this value while the buttons are built.
        /// </summary>
        private readonly Color _enableBtnColor = Color.Blue;
        private readonly Color _disableBtnColor = Color.DarkGray;
        /// <summary>
        /// Shared by every instance of the window. Each workspace-taking constructor overwrites it,
        /// and the add, save, import and calculation paths all read it.
        /// </summary>
        private static IDocumentWorkspace _workspace;
        /// <summary>
        /// The single window handed out by GetInstance. FormClosed sets it back to null, so the
        /// next call builds a fresh form.
        /// </summary>
        private static 材料指引窗口 _form;
        public int _formIniting;
        private bool _guideModeViewVisible;
        private string lastTabText;
        /// <summary>
        /// Set to true only for the length of the RefreshData calls made from the auto-keyword
        /// checkbox and the category combo box, then set back to false.
        /// </summary>
        public bool _isFromAutoUpdateKeyword;
        public bool withConfiguration;
        /// <summary>
        /// ActiveXmItemChanged returns at once while this is the same button as the current
        /// category button.
        /// </summary>
        private RadioButton lastRadioButton;

        private IContainer components;
        private Panel pnlData;
        private Panel pnlMainData;
        public cxTreeListPlus tlJgcl;
        private TreeListColumn treeListColumn1;
        private RepositoryItemTextEdit InplaceDefaultEditor;
        private TreeListColumn treeListColumn2;
        private RepositoryItemMemoEdit _XMMC_;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn14;
        private TreeListColumn treeListColumn15;
        private TreeListColumn treeListColumn16;
        private TreeListColumn treeListColumn17;
        private RepositoryItemCheckEdit CheckEditForZYXM;
        private RepositoryItemComboBox ComboBoxForLB;
        private RepositoryItemComboBox ComboBoxForDW;
        private RepositoryItemTextEdit riNone;
        private RepositoryItemComboBox riDW;
        private Panel panel1;
        private RadioButton rbtDocument;
        private RadioButton rbtCurDw;
        private Button btnImport;
        private Panel panel2;
        private TreeListColumn treeListColumn18;
        private TreeListColumn treeListColumn19;
        private TreeListColumn treeListColumn20;
        private TreeListColumn treeListColumn21;
        private TreeListColumn treeListColumn24;
        private TreeListColumn treeListColumn22;
        private TreeListColumn treeListColumn23;
        private TreeListColumn treeListColumn25;
        private TabControl tabControl2;
        private TabPage tabPage3;
        private TreeListBand treeListBand50;
        private TreeListBand treeListBand36;
        private TreeListBand treeListBand37;
        private TreeListBand treeListBand38;
        private TreeListBand treeListBand39;
        private TreeListBand treeListBand40;
        private TreeListBand treeListBand19;
        private TreeListBand treeListBand25;
        private TreeListBand treeListBand28;
        private TreeListBand treeListBand41;
        private TreeListBand treeListBand42;
        private TreeListBand treeListBand17;
        private TreeListBand treeListBand20;
        private TreeListBand treeListBand26;
        private TreeListBand treeListBand43;
        private TreeListBand treeListBand44;
        private TreeListBand treeListBand45;
        private TreeListBand treeListBand46;
        private TreeListBand treeListBand47;
        private TreeListBand treeListBand48;
        private TreeListBand treeListBand49;
        private TreeListColumn treeListColumn31;
        private TabPage tabPage4;
        private TreeListBand treeListBand71;
        private TreeListBand treeListBand72;
        private TreeListBand treeListBand73;
        private TreeListBand treeListBand74;
        private TreeListBand treeListBand75;
        private TreeListBand treeListBand76;
        private Panel pnlBotton;
        private Button btnSetting;
        private Button btnFS;
        private Button btnRefresh;
        private Button btnGuideMode;
        private Button btnReplace;
        private Button btnAdd;
        private Button button1;
        private Label label5;
        private ComboBox cbFilterRange;
        private TextBox tbKeySearch;
        private Button btnClBcDe;
        private ComboBox cbMatchRange;
        private CheckBox ckbAutoKeyword;
        private CheckBox ckbChangeDemc;
        private Label label6;
        private RaldaZa.Framework.UIBase.TextBoxEx tbDefaultSl;
        private TreeListBand treeListBand52;
        private TreeListBand treeListBand53;
        private TreeListBand treeListBand54;
        private TreeListBand treeListBand55;
        private TreeListBand treeListBand56;
        private TreeListBand treeListBand57;
        private TreeListBand treeListBand58;
        private TreeListBand treeListBand59;
        private TreeListBand treeListBand60;
        private TreeListBand treeListBand61;
        private TreeListBand treeListBand62;
        private TreeListBand treeListBand63;
        private TreeListBand treeListBand77;
        private TreeListBand treeListBand64;
        private TreeListBand treeListBand78;
        private TreeListBand treeListBand65;
        private TreeListBand treeListBand66;
        private TreeListBand treeListBand79;
        private TreeListBand treeListBand67;
        private TreeListBand treeListBand68;
        private TreeListBand treeListBand69;
        private TreeListBand treeListBand70;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand51;
        private TreeListBand treeListBand80;
        private TreeListBand treeListBand81;
        private TreeListBand treeListBand82;
        private TreeListBand treeListBand83;
        private SplitContainer splitContainerGlj;
        private 材料指引主要材料控件 材料指引主要材料控件1;
        private TabPage tabPage5;
        private 材料指引主要材料控件 材料指引主要材料控件2;
        private Label label7;
        private SelectPanelUserControl selectPanelUcGLJ;
        private RaldaZa.Framework.UIBase.TextBoxEx tbDefaultDj;
        private Label labelDJXS;
        private FlowLayoutPanel flowLayoutPanel1;
        private CheckBox ckbBcDeRG;
        private Button btnReplaceZc;
        private CheckBox ckbNextQd;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private FlowLayoutPanel flowLayoutPanel3;
        private FlowLayoutPanel flowLayoutPanel2;
        private Button btnPersonalAdd;
        private Button btnAutoAllocZycl;
        private Panel panel4;
        private FlowLayoutPanel flowLayoutPanel4;
        private Label label3;
        private RadioButton rbnAll;
        private RadioButton rbnCL;
        private RadioButton rbnJX;
        private RadioButton rbnSB;
        private RadioButton rbnYZGJ;
        private RadioButton rbnJGCL;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand18;
        private TreeListBand treeListBand21;
        private TreeListBand treeListBand22;
        private TreeListBand treeListBand23;
        private TreeListBand treeListBand24;
        private TreeListBand treeListBand27;
        private TreeListBand treeListBand29;
        private TreeListBand treeListBand30;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand14;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand15;
        private TreeListBand treeListBand16;
        private TreeListBand treeListBand13;
        private TreeListBand treeListBand31;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand32;
        private TreeListBand treeListBand33;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand34;
        private TreeListBand treeListBand35;
        private TreeListBand BandLb;
        private TreeListBand BandGyfs;
        private TreeListBand treeListBand7;

        /// <summary>
        /// When its ClbMemo is not empty, that memo is the text GetTextResult hands to the match,
        /// ahead of the scope page's current row.
        /// </summary>
        private ClGuideDataController dataController { get; set; }
        
        /// <summary>
        /// Holds the current unit (CurDwgc) and the MatchResult list that the instance TreeListInit
        /// turns into tree rows. Only the workspace constructor creates it, so it is null after the
        /// parameterless constructor.
        /// </summary>
        private JgclMatchHelper JgMatchHelper { get; set; }
        
        /// <summary>
        /// 当前激活的tabpage index,如果激活范筹材料或主要材料,返回-1
        /// </summary>
        private int CurActivePage
        {
            get
            {
                int num = this.tabControl2.SelectedIndex;
                // Tab 1 is the main-material control itself, added as a TabPage, so selecting it
                // gives -1. Tabs 0 (范筹材料) and 2 (清单计算) give their own index.
                if (this.tabControl2.SelectedTab is 材料指引主要材料控件)
                {
                    num = -1;
                }
                return num;
            }
        }

        /// <summary>
        /// 是否启用广联达材料清单自动匹配
        /// </summary>
        public bool AutoKeyword { get { return ckbAutoKeyword.Checked; } }
        
        /// <summary>
        /// 广联达清单自动匹配时,筛选的第一批专业材料list
        /// </summary>
        public List<string> FirstList { get; set; }

        /// <summary>
        /// 存放每次匹配的专业材料列表
        /// </summary>
        public List<string> LastList { get; set; }
        
        /// <summary>
        /// 存放每次匹配的专业材料范围
        /// </summary>
        public ZyclMatchRange MatchedRange { get; set; }

        /// <summary>
        /// 获取关键词搜索框的文本
        /// </summary>
        public string GetKeySearchText()
        {
            // Returned untrimmed; IsSatisfied trims it before matching.
            return tbKeySearch.Text;
        }



        /// <summary>
        /// 获取输入参数
        /// </summary>
        private double CLYL
        {
            // Default quantity factor. DataToXmItem multiplies each new bill item's quantity by
            // it.
            get { return this.tbDefaultSl.GetValue(1); }
        }
        /// <summary>
        /// 获取输入参数
        /// </summary>
        private double DJXS
        {
            get { return this.tbDefaultDj.GetValue(1); }
        }

        /// <summary>
        /// Gate for RefreshData. The checks run in order and the first failing one returns false,
        /// so a refused refresh is skipped silently and never reported.
        /// </summary>
        private bool AllowRefresh()
        {
            // 材料范围不等于材料指引不允许刷新
            ZyclMatchRange c1 = this.GetCurRadioButton().Tag as ZyclMatchRange? ?? ZyclMatchRange.All;
            // A category button with no tag counts as All. Only a button tagged, through
            // SetMatchedRangeByRbnState, with a range other than All or OnlyGuide blocks
            // refreshing.
            bool flag1 = c1 == ZyclMatchRange.All || c1 == ZyclMatchRange.OnlyGuide;
            if (!flag1)
            {
                return false;
            }
            // 筛选范围不等于单位工程不允许刷新
            bool flag2 = this.cbFilterRange.SelectedItem.ToString() == "当前单位工程";
            // Compares the displayed item text, so the combo's first item must keep exactly this
            // text for refreshing to work.
            if (!flag2)
            {
                return false;
            }
            //  页面不等于主要材料界面不允许刷新
            if (CurActivePage < 0)
            {
                // Reached while tab 1, the main-material page, is selected. Switching tabs
                // therefore re-matches only on the other two pages.
                return false;
            }
            // 控件不可见不允许刷新
            if (!this.Visible)
            {
                return false;
            }
            // 参数检查
            if (CurDwgc == null || CurZc == null)
            {
                // CurZc falls back to the unit's first main-source ration line. This fails only
                // when there is no current unit, or when neither a grid row nor such a line
                // exists.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 材料指引主要材料控件1,材料指引主要材料控件2控件调用
        /// </summary>
        /// <param name="selectedIndex"></param>
        public void SetTabIndexThenZcRefreshData(int selectedIndex)
        {
            // Only tabs 0 and 1 are accepted; index 2, the bill-calculation page, and negative
            // indexes are ignored.
            if (selectedIndex < 0 || selectedIndex >= 2)
            {
                return;
            }

            this.tabControl2.SelectedIndex = selectedIndex;

            // Redraws the focused match's detail pages without recomputing them, because
            // ActiveZcChanged calls RefreshDetailJgcl with no GuideParam.
            this.ActiveZcChanged(null, EventArgs.Empty);
        }

        public void SetRbnEventFromChild(bool isAdd)
        {
            // With isAdd true, SetRbnEvent always takes the RefreshDataForSwitchTypeWindow path;
            // both of its paths end in RefreshData.
            SetRbnEvent(isAdd);
        }

        /// <summary>
        /// 获取单选按钮状态
        /// </summary>
        /// <param name="enabled"></param>
        private Color GetBtnColor(bool enabled)
        {
            return enabled ? _enableBtnColor : _disableBtnColor;
        }

        /// <summary>
        /// 是否使用范筹英文模式
        /// </summary>
        public bool GuideMode { get; set; }

        /// <summary>
        /// 使用范筹英文模式，隐藏范筹按钮
        /// </summary>
        private void HideBtnFS()
        {
            btnFS.Hide();
            btnFS.TabStop = false;
        }

        /// <summary>
        /// 当前活动当前单位工程
        /// </summary>
        private Dwgc CurDwgc
        {
            // Delegates to JgMatchHelper, so it can be read only after the workspace constructor
            // has created the helper.
            get { return this.JgMatchHelper.CurDwgc; }
        }

        public bool ForceRefreshData { get; set; }

        private void 材料指引窗口_Shown(object sender, EventArgs e)
        {
            // The first fill happens here because AllowRefresh refuses while the form is not yet
            // Visible.
            this.RefreshData();
        }

        private void rbtCurDw_CheckedChanged(object sender, EventArgs e)
        {
            // Only rbtCurDw is wired to this handler. Choosing rbtDocument still reaches it,
            // because the radio button losing the check raises CheckedChanged as well.
            ActiveCatalogChanged(null, EventArgs.Empty);
        }
        public void SetRbnStateFromChild(bool rbtCurDw1Checked, bool rbtDocument1Checked)
        {
            // A change to rbtCurDw here raises its CheckedChanged and so triggers a refresh.
            this.rbtCurDw.Checked = rbtCurDw1Checked;
            this.rbtDocument.Checked = rbtDocument1Checked;
        }
        public void SetMatchedRangeByRbnState(ZyclMatchRange zyclMatchRange)
        {
            this.MatchedRange = zyclMatchRange;
            // AllowRefresh reads this tag. A range other than All or OnlyGuide stops refreshes for
            // as long as this category stays selected.
            this.GetCurRadioButton().Tag = zyclMatchRange;
            SetRbnApearance();
        }
        private void 材料指引窗口_FormClosed(object sender, FormClosedEventArgs e)
        {
            _form = null;
        }

        public static 材料指引窗口 GetInstance(IDocumentWorkspace workspace)
        {
            // The workspace argument is used only when the form is first built. Later calls return
            // the existing form, whatever workspace they pass.
            return _form ?? (_form = new 材料指引窗口(workspace));
        }

        public 材料指引窗口()
        {
            // Builds the controls only. The helpers and lists stay null, so the refresh paths need
            // the workspace constructor.
            InitializeComponent();
        }
        
        /// <summary>
        /// The : this() call runs InitializeComponent first, so the two main-material grids cast
        /// below already exist.
        /// </summary>
        public 材料指引窗口(IDocumentWorkspace workspace) : this()
        {
            _workspace = workspace;
            dataController = new ClGuideDataController();
            JgMatchHelper = new JgclMatchHelper(workspace);
            FirstList = new List<string>();
            LastList = new List<string>();
            MatchedRange =ZyclMatchRange.All;
            var dg = (DataGridViewPlus)this.材料指引主要材料控件1.information;
            dg.ApprearanceSettingName = "guide1";
            ((DataGridViewPlus)this.材料指引主要材料控件2.information).ApprearanceSettingName = "guide2";
            

            // Highlights the checked category, which is rbnJGCL right after InitializeComponent.
            SetRbnApearance();
        }
        
        private void SetRbnApearance()
        {
            var curRbn = GetCurRadioButton();
            curRbn.BackColor = Color.Yellow;
            curRbn.ForeColor = Color.Red;
            curRbn.Font = new Font(curRbn.Font, FontStyle.Bold);
        }

        /// <summary>
        /// 窗口刷新
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Takes the same path as the 当前工程 menu item, which is a gated RefreshData.
            当前工程ToolStripMenuItem_Click(null, EventArgs.Empty);
        }

        private void btnRefresh_Click()
        {
            btnRefresh_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// 窗口【增加】
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The parameterless overload never refreshes, because it passes doRefresh false to
            // ImitateAdd_Click, so the single refresh is done here.
            this.btnAdd_Click();
            this.RefreshData();
        }

        /// <summary>
        /// 窗口【增加】
        /// </summary>
        public void btnAdd_Click()
        {
            // Nothing happens when the focused row is not a match row, that is, when its tag is
            // not a JgclMatchItemLB.
            JgclMatchItemLB firstOrDefault = this.tlJgcl.FocusedNode.Tag as JgclMatchItemLB;
            if (firstOrDefault == null)
            {
                return;
            }
            XmItem item = new Qdgc();
            // Fills the new bill item from the row, with its quantity scaled by the default
            // quantity box.
            this.DataToXmItem(firstOrDefault, (Qdgc) item, "增加清单", true);
            this.ImitateAdd_Click(firstOrDefault, item, false);
        }

        /// <summary>
        /// 窗口"模拟插入清单"
        /// </summary>
        /// <param name="curJgcl"></param>
        /// <param name="de"></param>
        /// <param name="doRefresh"></param>
        public void ImitateAdd_Click(JgclMatchItemLB curJgcl,XmItem de,bool doRefresh)
        {
            const string msg = "只能选择一个材料项进行替换";

            // A root row or a first-level row uses its own Id, and a row two or more levels deep
            // uses its parent's Id. Rows built by the instance TreeListInit are all roots, so they
            // use their own Id.
            var parentId = this.tlJgcl.FocusedNode.ParentNode != null
                ? this.tlJgcl.FocusedNode.ParentNode.ParentNode != null
                    ? this.tlJgcl.FocusedNode.ParentNode.GetValueEx("Id")
                    : this.tlJgcl.FocusedNode.GetValueEx("Id")
                : this.tlJgcl.FocusedNode.GetValueEx("Id");

            if (de == null)
            {
                // The tip is placed at a fixed offset from the primary screen's lower-right corner
                // and is shown for 1000 ms.
                MTipShow.FormFixedLocation = new Point(Screen.PrimaryScreen.Bounds.Width-138, Screen.PrimaryScreen.Bounds.Height-290);
                MTipShow.Show(msg,1000);
                return;
            }
            var ht = _workspace.GetContentInfo<GenAndSetMementoMonitor>();
            var hl = _workspace.GetDataCollection<DwGCItem>().CurItem.HlList;
            ActiveCatalogItem currentNode = _workspace.GetCurrentNode<ActiveCatalogItem>();
            if (currentNode == null)
            {
                MTipShow.Show("未打开任何项目，无法进行此操作。");
                return;
            }

            // The clone, not de, is what gets inserted. Its Parent is cleared before the catalog
            // takes it.
            var xmitem = de.Clone();
            xmitem.Parent = null;
            // Any type except ZgfTz and DbcsDdwc becomes 主要材料, whatever DataToXmItem set before.
            if (xmitem.CurType != ConstSchemeType.ZgfTz && xmitem.CurType != ConstSchemeType.DbcsDdwc) xmitem.CurType = "主要材料";
            xmitem.isTjsc = true;
            // Items whose IsRate is 1 or 2 are not inserted, and no message is shown for them.
            if (xmitem.IsRate != 1 && xmitem.IsRate != 2)
            {
                // Adds the clone at the end of the current catalog as one undoable step that
                // recalculates the project.
                IHistoryMemento hisMem = AddNewHLItem(currentNode, xmitem, ht, parentId, "新插入");
                if (xmitem.Type == "清单")
                {
                    // Bill items (Type 清单) also get labour lines derived from the row's formula;
                    // see AddRgToHLItems.
                    AddRgToHLItems(curJgcl.DwItem, xmitem);
                }
                if (doRefresh) this.RefreshData();
            }
        }


        /// <summary>
        /// Replaces the scope entry of the given match. If no main-source result passes AddJudge,
        /// the client-supply helper is tried first. If that helper does not succeed and some
        /// main-source entry is checked, all marks are stripped and the method stops there.
        /// Otherwise, including after a successful client-supply try, the main-material helper runs
        /// with curRadioButtonText, or with the current category text when that argument is null or
        /// empty.
        /// </summary>
        private void UpdateZycl(JgclMatchItem matchItem,string curRadioButtonText = "甲供材料")
        {
            if (matchItem == null)
            {
                return;
            }

            var callBack = new Func<RaldaZa.QD2013.Model.工具类.JgclMatchItem, bool>(
                    j => j.ZcItem.MainSource && AddJudge(j));
            if (!JgMatchHelper.MatchResult.Any(callBack))//如果没有主要材料，判断主要材料所有未选择的规范里是否有甲供材料
            {
                //判断甲供材料
                if (JgMatchHelper.MatchResult.Any(j => j.ZcItem.MainSource)// 判断有主要材料选项
                    && New甲供材料Helper.InitCurJgMatchItem(matchItem))//甲供材料处理程序
                {
                   
                }//清空选择
                else if (JgMatchHelper.MatchResult.Where(j => j.ZcItem.MainSource)
                    .Select(j => j.GetZyClfgFxgc()).Any(c => c != null && c.IsChecked))
                {
                    // Each pass removes one mark: first a checked ZyClfg entry, otherwise any
                    // entry GetFindFxgc still finds. The loop ends only when neither kind is left,
                    // so it depends on DetachMark making the entry no longer found.
                    while (true)
                    {
                        var ctrl = JgMatchHelper.MatchResult.Where(j => j.ZcItem.MainSource)
                                                .Select(j => j.GetZyClfgFxgc()).FirstOrDefault(c => c != null && c.IsChecked) ??
                                   (JgMatchHelper.MatchResult.Where(j => j.ZcItem.MainSource)
                                                     .Select(j => j.GetFindFxgc()).FirstOrDefault(c => c != null));
                        if (ctrl == null) break;
                        ctrl.DetachMark();
                    }

                     MTipShow.Show("替换成功！");

                    RefreshDetailJgcl(null);
                    return;
                }
            }

            // btnReplace passes no text, so the default 甲供材料 is used there rather than the current
            // category.
            var selectedType = string.IsNullOrEmpty(curRadioButtonText) ? GetCurRadioButtonText() : curRadioButtonText;
            
            var isOk = new New主要材料Helper().InitCurJgMatchItem(matchItem, selectedType);
            if (isOk)
            {
                MTipShow.Show("替换成功！");
                RefreshDetailJgcl(null);
            }
            else
            {
                MTipShow.Show("无法替代此项范筹！");
            }
        }
        /// <summary>
        /// 判断该分项子目是否可勾选
        /// </summary>
        private bool AddJudge(JgclMatchItem j)
        {
            // Estimated or provisional lines, whose QtLb contains 暂估 or 暂定, always pass.
            var jRadio = j.ZcItem.QtLb.Contains("暂估") || j.ZcItem.QtLb.Contains("暂定");
            // When UpdateZycl calls this through its filter, j is itself main-source, so this
            // branch applies and FreeWay classification does not count.
            if (JgMatchHelper.MatchResult.Any(jj => jj.ZcItem.MainSource))
            {
                return jRadio;
            }
            return jRadio || j.Classification == JgclClassEnum.FreeWay;
        }

        private string JudgeType(string radioButtonType, string oriType)
        {
            // Only ZgfTz and DbcsDdwc override oriType; ZcType and any other text return oriType
            // unchanged. For example, (ZgfTz, x) gives ZgfTz and (ZcType, x) gives x.
            switch (radioButtonType)
            {
                case ConstSchemeType.ZcType: break;
                case ConstSchemeType.ZgfTz:
                    oriType = ConstSchemeType.ZgfTz;
                    break;
                case ConstSchemeType.DbcsDdwc:
                    oriType = ConstSchemeType.DbcsDdwc;
                    break;
                default:
                    break;
            }
            return oriType;
        }
        /// <summary>
        /// 甲供材料和主要材料窗口替换【范筹】
        /// </summary>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            // Uses the tree selection, not the focused node, and requires exactly one selected
            // row.
            var selectedNodes = tlJgcl.Selection;//选中的节点列表
            if (selectedNodes.Count == 1)//选中一个节点
            {
                var node = selectedNodes[0];
                if (node != null)
                {
                    var lb = node.Tag as JgclMatchItemLB;
                    if (lb != null)
                    {
                        UpdateZycl(lb.ZycMatchItem);

                        // Set here and cleared again by the next RefreshData that gets past
                        // AllowRefresh.
                        this.ForceRefreshData = true;
                    }
                    else
                    {
                        MTipShow.Show("未找到匹配的材料！");
                    }
                }
            }
            else if (selectedNodes.Count > 1)
            {
                MTipShow.Show("只能选择一个材料项替换！");
            }
            else
            {
                MTipShow.Show("无有效选择！");
            }
        }
       
        public void ActiveCatalogChanged(object sender, EventArgs e)
        {
            this.RefreshData();
        }
      
        /// <summary>
        /// 设置窗口
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            JgScCLGLForm jgScClTypeForm = new JgScCLGLForm(_workspace);
            // The dialog is modal, and the window re-matches only when the dialog reports a save.
            jgScClTypeForm.ShowDialog();
            if (jgScClTypeForm._isSave)
            {
                RefreshData();
            }
        }

        public bool GuideModeViewVisible
        {
            set { this._guideModeViewVisible = value; }
            get { return this._guideModeViewVisible; }
        }
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Adding a bill item and the client-supply recalculation are disabled while the
            // main-material page is shown.
            this.addContextMenuItem.Enabled = !(this.tabControl2.SelectedTab is 材料指引主要材料控件);
            this.甲供工料重新计算ToolStripMenuItem.Enabled = !(this.tabControl2.SelectedTab is 材料指引主要材料控件);

            // On the main-material page, AllowRefresh refuses this refresh.
            this.当前工程ToolStripMenuItem_Click(this.当前工程ToolStripMenuItem, EventArgs.Empty);
        }

      
        private void btnFS_Click(object sender, EventArgs e)
        {
            // Runs the ZcType clearing step first, then opens the export form for the same type.
            材料指引主要材料控件.ClearWtLb(ConstSchemeType.ZcType, _workspace);
            ExportWtHelper.ShowExportFmbForm(ConstSchemeType.ZcType);
        }
        /// <summary>
        /// 清单增项巡检，优化菜单信息配置
        /// 在清单窗口匹配里计算机匹配可执行项目时，将选择的工量save到数据库
        /// </summary>
        public void ActiveXmItemChanged(object sender, EventArgs<XmItem> e)
        {
            // Nothing is saved while the current category button is still lastRadioButton.
            if (this.lastRadioButton == this.GetCurRadioButton()) return;
            if (JgMatchHelper != null)
            {
                // Also skipped while the main-material page is selected.
                if (this.CurActivePage < 0)
                {
                    return;
                }
                List<XmItem> items = new List<XmItem>();
                items.Add(e.Arg);
                //存到数据库操作
                var ht = _workspace.GetContentInfo<GenAndSetMementoMonitor>();
                // The changed item is saved through the workspace's monitor as a one-item list.
                IHistoryMemento hisMem = ht.ExecuteSaveMonitor(items);
            }
        }

        public ClGuideFilter GetFilter()
        {
            var filter = new ClGuideFilter();
            // The chain stops at the first checked button. rbnAll, or no listed button checked,
            // gives 全部.
            filter.FilterType = (bool)rbnCL.Checked ? ClGuideFilterEnum.材料
                     : rbnJX.Checked ?  ClGuideFilterEnum.机械 
                     : rbnSB.Checked ?  ClGuideFilterEnum.设备 
                     : rbnYZGJ.Checked ?  ClGuideFilterEnum.低值易耗 
                     : rbnJGCL.Checked ?  ClGuideFilterEnum.甲供材料 : ClGuideFilterEnum.全部 ;
            filter.FilterName = tbKeySearch.Text.Trim();
            // Any combo text other than 当前单位工程 means the whole construction project.
            filter.FilterRange = cbFilterRange.SelectedItem.ToString() == "当前单位工程"
                ? ClGuideFilterRange.当前单位工程 : ClGuideFilterRange.当前建设项目;
            return filter;
        }

        private void tbKeySearch_TextChanged(object sender, EventArgs e)
        {
        }

        private void cbFilterRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void cbMatchRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateKeyword();
        }

        /// <summary>
        /// Fills the keyword box from the computer match: LastList joined with spaces becomes the
        /// search text, so [钢筋, 模板] gives "钢筋 模板". Returns false when there is no filter container
        /// or no match context.
        /// </summary>
        private bool UpdateKeyword()
        {
            //新广联达清单关键词筛选处理程序
            var list = ZyclMatchHelper.GetFilterContainer(GetFilterTypeList(GetCurRadioButtonText()));//获取选项筛选字段
            if (list == null)
            {
                return false;
            }

            //清单构建
            var context = JgMatchHelper.GetCurJgClSbItem();
            var fbItems = context.GetFbItems();//读取清单、子目
            var ht = JgclMatchHelper.GetClGfjsContext(CurDwgc, fbItems);//计算机匹配程序
            var curHlItems = HLItemHelper.GetHlItemsInDwActive(_workspace);
            if (ht == null)
            {
                return false;
            }

            this.FirstList = ht.AcquireFirstProp(null, list);
            this.LastList = ht.AcquireLastProp(null, list);
            // 先保存关键词按钮状态（以免此按钮触发下面的RefreshData的阻碍调用）
            var guideAutoKeyword = YhBzSz.Instance.GuideAutoKeyword ? 1 : 0;

            var ckbCheckVal = ckbAutoKeyword.Checked;
            // The checkbox is cleared while the text is replaced and restored from ckbCheckVal
            // afterwards.
            ckbAutoKeyword.Checked = false;
            // 设置关键词后再保存按钮状态
            var curText = string.Join(" ", this.LastList);
            tbKeySearch.Text = curText;
            // Puts the caret after the last character with nothing selected.
            tbKeySearch.SelectionStart = tbKeySearch.Text.Length;
            tbKeySearch.SelectionLength = 0;
            YhBzSz.Instance.GuideAutoKeyword = guideAutoKeyword == 1;

            ckbAutoKeyword.Checked = ckbCheckVal;
            return true;
        }

        private void ckbAutoKeyword_CheckedChanged(object sender, EventArgs e)
        {
            // While auto keyword is on, the keyword text is filled by the match and only the match
            // field can be picked.
            tbKeySearch.Enabled = !ckbAutoKeyword.Checked;
            cbMatchRange.Enabled = ckbAutoKeyword.Checked;
            if (ckbAutoKeyword.Checked)
            {
                if (!this.UpdateKeyword())
                {
                    // A failed fill clears the text and unticks the box, which runs this handler
                    // again with the box off.
                    tbKeySearch.Text = string.Empty;
                    
                    ckbAutoKeyword.Checked = false;
                }
                else
                {
                    tbKeySearch.Enabled = false;
                    cbMatchRange.Enabled = true;
                }
            }
            

           // 存入配置文件
            YhBzSz.Instance.GuideAutoKeyword = ckbAutoKeyword.Checked;
            // Marks this refresh as coming from the keyword switch for the duration of the call.
            _isFromAutoUpdateKeyword = true;
            RefreshData();
            _isFromAutoUpdateKeyword = false;
        }

        /// <summary>
        /// Checks the buttons in a fixed order and returns rbnJGCL when none of the four before it
        /// is checked.
        /// </summary>
        private RadioButton GetCurRadioButton()
        {
            if (rbnCL.Checked)
            {
                return this.rbnCL;
            }
            if (rbnJX.Checked)
            {
                return this.rbnJX;
            }
            if (rbnSB.Checked)
            {
                return this.rbnSB;
            }
            if (rbnYZGJ.Checked)
            {
                return this.rbnYZGJ;
            }
            return this.rbnJGCL;
        }

        private string GetCurRadioButtonText()
        {
            var rbn = GetCurRadioButton();
            return rbn.Text;
        }

        /// <summary>
        /// Shared by all category buttons. CheckedChanged fires for the button losing the check and
        /// for the one gaining it, so each switch runs this twice.
        /// </summary>
        private void rbnCLLB_CheckedChanged(object sender, EventArgs e)
        {
            SetRbnEvent(false);
        }

        //窗口材料类别radiobutton时，先点击甲供材料时
        private void SetRbnEvent(bool isAdd)
        {
            // Both branches end in RefreshData. Only isAdd, or a category other than 甲供材料, goes
            // through RefreshDataForSwitchTypeWindow.
            if (!isAdd && GetCurRadioButtonText() == "甲供材料") RefreshData();
            else RefreshDataForSwitchTypeWindow();
            SetRbnApearance();//突出选择行
        }

        private void ComboBoxForLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // P3Touch操作 raises ForceRefreshData, and the RefreshData that follows clears it again
            // if it gets past AllowRefresh.
            _isFromAutoUpdateKeyword = true;
            P3Touch操作();
            RefreshData();
            _isFromAutoUpdateKeyword = false;
        }

        public void JgRefreshData(bool isClear = false, bool keepFocusItem = false)
        {
            TreeListInit(tlJgcl, isClear, keepFocusItem);
        }
       
        /// <summary>
        /// 材料明细树形结构
        /// </summary>
        private void tlJgcl_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // TreeListInit also calls this directly with null event arguments, which are never
            // read here.
            if (tlJgcl.FocusedNode == null)
            {
                return;
            }
            var lb = tlJgcl.FocusedNode.Tag as JgclMatchItemLB;

            if (lb != null)
            {
                // Rebuilds the match's scope list for the current category types, the matched
                // range and the current unit before it is shown.
                var param = new GuideParam()
                    {
                        GuideTypes = ZyClHelper.GetGuideType(GetFilterTypeList(GetCurRadioButtonText())), 
                        Range = MatchedRange, //范筹计算范围
                        DwgcItem = CurDwgc,
                    };

                RefreshDetailJgcl(param);
            }
        }

        /// <summary>
        /// 刷新材料明细列表
        /// </summary>
        /// <param name="param"></param>
        private void RefreshDetailJgcl(GuideParam param)
        {
            // Nothing is shown for a row that is not a match row, or for a row whose match is
            // missing.
            var clItem = tlJgcl.FocusedNode != null ? tlJgcl.FocusedNode.Tag as JgclMatchItemLB : null;
            if (clItem == null || clItem.ZycMatchItem == null) return;

            // A null param only redraws the three pages from the entry as it stands, without
            // rebuilding it.
            if (param != null)
            {
                clItem.ZycMatchItem.ReInitZyCl(param);
            }
            this.材料指引主要材料控件1.RefreshData(clItem.ZycMatchItem);
            this.材料指引主要材料控件2.RefreshData(clItem.ZycMatchItem);

            this.材料指引范筹材料控件1.RefreshData(clItem.ZycMatchItem);
        }
        /// <summary>
        /// 材料清单结构
        /// </summary>
        /// <param name="datas"></param>
        /// <param name="treeList"></param>
        public static void TreeListInit(IEnumerable<GuideDataModel> datas, cxTreeList treeList)
        {
            // Nodes are appended between BeginUnboundLoad and EndUnboundLoad, so the tree redraws
            // once after the whole load.
            treeList.BeginUnboundLoad();
            void AddNode(TreeListNode node, GuideDataModel item, bool onlyDe)
            {
                foreach (var xm in item.DeList)
                {
                    if (onlyDe && !(xm is Qdgc))
                    {
                        continue;
                    }
                    var de = treeList.AppendNode(new object[] { xm.Text, xm.Bh, xm.Name, xm.Unit }, node);
                    de.Tag = xm;
                    // State image 3 marks bill items with Flag 1, and -1 shows no image.
                    if (xm is Qdgc && xm.Flag == 1)
                    {
                        de.StateImageIndex = 3;
                    }
                    else
                    {
                        de.StateImageIndex = -1;
                    }

                    if (de.Nodes.Count == 0)
                    {
                        var hldd = GuideModelHelper.InitHln(xm, true);
                        foreach (var xm2 in hldd.DeList)
                        {
                            var de2 = treeList.AppendNode(new object[] { xm2.Text, xm2.Bh, xm2.Name, xm2.Unit }, de);
                            de2.Tag = xm2;
                        }

                        AddNode(de, hldd, onlyDe);
                    }
                }
            }
            foreach (var data in datas)
            {
                if (string.IsNullOrEmpty(data.Parent.Bh)
                    || data.Parent.Bh == "暂估")
                {
                    AddNode(null, data, true);
                    continue;
                }
                AddNode(null, data, false);
            }
            treeList.EndUnboundLoad();

            if (treeList.Nodes.Count > 0)
            {
                // datas is enumerated twice, here and in the loop above, so it must yield the same
                // items again. A single model is shown fully expanded.
                if (datas.Count() == 1)
                {
                    treeList.ExpandAll();
                }
                // The first root is focused whenever at least one node was added.
                treeList.FocusedNode = treeList.Nodes[0];
            }
        }

        private void tlJgcl_DoubleClick(object sender, EventArgs e)
        {
            TreeListNode curNode = this.tlJgcl.FocusedNode;
            // Only rows tagged with a GuideDataModel are inserted into the project; match rows are
            // left alone.
            if (curNode != null && curNode.Tag is GuideDataModel)
            {
                XmItemHelper xmItemHelper = _workspace.GetXmItemHelper();
                xmItemHelper.InsertBaseNode((XmItem)curNode.Tag);
                // After the insert, focus moves to the workspace part named ClGLJ.
                _workspace.FocusTo("ClGLJ");
            }
        }
      
        private void tlJgcl_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (sender == null) return;
            

            // On item rows the unit and quantity columns get the read-only style and every other
            // column the editable style.
            if (IsDeRow(e.Node))
            {
                if (e.Column == treeListColumn3
                    || e.Column == treeListColumn4
                    )
                {

                    e.Appearance.Assign(DataGridViewCellStyleUtil.ReadOnlyCellStyle);
                }
                else
                {
                    e.Appearance.Assign(DataGridViewCellStyleUtil.VarRowEditableCellStyle);
                }
            }
            // The back colour set here replaces whatever the assigned style set, so parent rows
            // show sky blue and leaf rows white.
            if (e.Node.HasChildren)
            {
                e.Appearance.BackColor = Color.LightSkyBlue;
            }
            else
            {
                e.Appearance.BackColor = Color.White;
            }
            if (e.CellValue == null)
            {
                return;
            }
            string text = e.CellValue.ToString();
            // Only column 1 is tested against the trimmed keyword. For example, keyword 钢 turns 钢筋
            // blue in that column, and every other cell stays black.
            if (!string.IsNullOrEmpty(tbKeySearch.Text.Trim()))
            {
                bool hit = e.Column == treeListColumn1 && text.Contains(tbKeySearch.Text.Trim());
                e.Appearance.ForeColor = hit ? Color.Blue : Color.Black;
            }
            else
            {
                e.Appearance.ForeColor = Color.Black;
            }

        }

        private void OnSetNodeValue(object sender, RaldaZa.UIControl.SetNodeValueEventArgs e)
        {
        }
      
        private void OnGetNodeValue(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            // Only column 1 gets a value, the match's PerString; any other column gets an empty
            // string.
            if (e.Column == this.treeListColumn1)
            {
                e.Value = ((JgclMatchItemLB)e.Node.Tag).DwItem.PerString;
            }
            else
            {
                e.Value = string.Empty;
            }
        }

        private void OnGetNodeValue1(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e)
        {
            if (e.Column == this.treeListColumn2)
            {
                e.Value = ((JgclMatchItemLB)e.Node.Tag).DwItem.Name;
            }
            else
            {
                e.Value = string.Empty;
            }
        }

        /// <summary>
        /// 计算编辑定额
        /// </summary>
        private void btnClBcDe_Click(object sender, EventArgs e)
        {
            // Passes the labour checkbox to the bill page before the calculation runs.
            this.材料指引清单计算控件1.BcDeRGSL = ckbBcDeRG.Checked;
            new ClCalcHelper(_workspace,this.材料指引清单计算控件1, this.材料指引主要材料控件1.information).BcDe(ClCalcTypeEnum.计算编辑定额);
        }
      
        /// <summary>
        /// 清单增项s规则，工日数量等于某消耗量除以消耗量
        /// </summary>
        /// <param name="dwJgClSbItem"></param>
        /// <param name="newxmitem"></param>
        private void AddRgToHLItems(DwJgclItem dwJgClSbItem, XmItem newxmitem)
        {
            // The current unit's line list, to which each labour line is added.
            var hl = _workspace.GetDataCollection<DwGCItem>().CurItem.HlList;
            //解析xmitem所有的工料数据
            var value = dwJgClSbItem.ExpFormItem1.GetValue();
            //解析工料的公式
            var expressions = dwJgClSbItem.ExpFormItem1.Text;
            // Splitting on + gives one term per summand. For example, 2*3+DJ+(4) gives the terms
            // 2*3, DJ and (4).
            string[] strAry = expressions.Split('+');
            CalcExpress calcExpress = new CalcExpress();

            foreach (string str in strAry)
            {
                // Brackets, *, / and _ are stripped only for the comparison with DJ. So (DJ) and
                // D_J count as DJ, but DJ*2, which becomes DJ2, does not.
                string str2 = str.Replace("+", "");
                str2 = str2.Replace(")", "");
                str2 = str2.Replace("(", "");
                str2 = str2.Replace("*", "");
                str2 = str2.Replace("/", "");
                str2 = str2.Replace("_", "");
                //新增的定额自带工有值
                if (str2.Equals(this.DJ))
                {
                    continue;
                }
                //算出该条公示对应的值
                var xxl = calcExpress.Calc(str);
                // The raw term, not the stripped one, goes to the calculator. A result of 0 or
                // less leaves the labour quantity at 0.
                double rgValue = 0;
                // Labour is the formula value divided by the term value: a value of 12 and a term
                // worth 6 give 2. RGGX is the constant 工日, so only the term's result decides
                // whether to divide.
                if (xxl > 0 && !string.IsNullOrEmpty(this.RGGX))
                {
                    rgValue = value / xxl;
                }
                //增加人工工日
                _workspace.GetXmItemHelper().FindNodeAddHLRG(hl, newxmitem, 1, rgValue, "定", true);

            }
        }

        /// <summary>
        /// 默认单价参数信息的录入限制
        /// </summary> 
        private void tbDefaultSl_TextChanged(object sender, EventArgs e)
        {
            // Empty text or exactly 0 becomes 1, which raises TextChanged once more with 1. A
            // value such as 0.0 passes through unchanged.
            var input = tbDefaultSl.Text.Trim();
            if (string.IsNullOrEmpty(input) || input == "0")
            {
                tbDefaultSl.Text = "1";
            }
            // The default quantity is also written to the calculation controller's RateCoef.
            CalcController.Instance(_workspace).RateCoef = tbDefaultSl.GetValue(1);
        }

        private void tbDefaultDj_TextChanged(object sender, EventArgs e)
        {
            var input = tbDefaultDj.Text.Trim();
            // Empty text becomes 0, and every change to this box re-matches.
            if (string.IsNullOrEmpty(input) || input == "0")
            {
                tbDefaultDj.Text = "0";
            }
            RefreshData();
        }

        /// <summary>
        /// 如果新建默认值修改就变化数据
        /// </summary>
        public void RefreshData(object sender,EventArgs e)
        {
            RefreshData();
        }

        public void RefreshData()
        {
            if (!AllowRefresh())
            {
                return;
            }

            // The match text, the range and the current category's filter container decide the
            // result list that the tree is built from.
            JgMatchHelper.MatchData(GetTextResult(), MatchedRange,
                ZyclMatchHelper.GetFilterContainer(GetFilterTypeList(GetCurRadioButtonText())));
            // Clears the tree and focuses its first row; the previously focused row is not kept.
            JgRefreshData(true, false);
            ForceRefreshData = false;

        }
        
        private string GetTextResult()
        {
            // An explicit memo wins. Otherwise the text of the scope page's current row is used,
            // and an empty string when there is no such row.
            if (!string.IsNullOrEmpty(this.dataController.ClbMemo))
            {
                return this.dataController.ClbMemo;
            }
            var dataItem = this.材料指引范筹材料控件1.information.CurrentRow?.DataBoundItem as GuideDataModel;
            if (dataItem != null)
            {
                return dataItem.Text;
            }
            return "";
        }

        private void tbDefaultSl_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter re-matches even when the text has not changed.
            if (e.KeyCode == Keys.Enter)
            {
                this.RefreshData();
            }
        }

        private void tbDefaultDj_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.RefreshData();
            }
        }

        private void btnReplaceZc_Click(object sender, EventArgs e)
        {
            // The body runs inside one history step, and every memento it passes to AddContentMedn
            // is undone together with the rest.
            ExcuteCommand cmd = delegate
            {
                var curZc = GetCurZcEx();
                if (curZc == null) return;
                foreach (TreeListNode node in this.tlJgcl.Selection)
                {
                    var lb = node.Tag as JgclMatchItemLB;
                    if (lb == null) continue;
                    // Rows whose match has no result for the chosen main material are skipped.
                    var matchItem = lb.ZycMatchItem.FormatingMatchResult.FirstOrDefault(x => x.ZcItem == curZc);
                    if (matchItem == null) continue;
                    var allZcs = lb.ZycMatchItem.FormatingMatchResult.Select(x => x.ZcItem).ToList();

                    var fxgc = matchItem.ZcItem.FindNodeWithMethod(c => c.QtLb, ConstSchemeType.ZcType);
                    long newZcId = 0;
                    // When a ZcType class node is found, the first positive id in BeforeIdSet is
                    // taken; otherwise the id stays 0.
                    if(fxgc != null) newZcId = matchItem.ZcItem.BeforeIdSet.FirstOrDefault(x => x>0);

                    var mementoBySetZyClItemRelation =
                        BusinessHandInMementoFactory.GetMementoBySetZyClItemRelation(matchItem, curZc, lb);
                    // The memo is the row's ClbMemo when a ZcType node was found. Otherwise it is
                    // the entry's QtLb, or ClbMemo when QtLb is null.
                    var mementoBySetZyClfg =
                        InitGXXmSet(matchItem, newZcId, curZc, c => true, fxgc != null ? lb.ClbMemo :
                            matchItem.ZcItem.QtLb ?? lb.ClbMemo);
                    _workspace.AddContentMedn(mementoBySetZyClItemRelation);
                    _workspace.AddContentMedn(mementoBySetZyClfg);
                }

                // After all rows are done, the scope page and the tree are refreshed, and the
                // scope grid's click handler is run for cell (0, 0).
                this.材料指引范筹材料控件1.RefreshData();
                this.RefreshData();
                this.材料指引范筹材料控件1.dataGridView1_CellClick(null, new DataGridViewCellEventArgs(0, 0));
            };
            this.ExcuteCommandWithHistory(cmd);
        }

        private void splitContainer1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            // Dragging either splitter turns off the bill page's flag that keeps column widths.
            this.材料指引清单计算控件1.列宽属性在拖动分割窗口依旧有效 = false;
        }
        
        private void splitContainer2_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            this.材料指引清单计算控件1.列宽属性在拖动分割窗口依旧有效 = false;
        }

        [Obsolete]
        private void ckbNextQd_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the checkbox state in the user settings.
            YhBzSz.Instance.DwGCJgZycl增加后光标自动下移 = this.ckbNextQdDo;
        }
        [Obsolete]
        private bool ckbNextQdDo
        {
            get { return ckbNextQd.Checked; }
        }

        private void ckbBcDeRG_CheckedChanged(object sender, EventArgs e)
        {
            this.材料指引清单计算控件1.BcDeRGSL = ckbBcDeRG.Checked;
        }

        /// <summary>
        /// 个人措施库的数据导入项目措施
        /// </summary>
        private void btnPersonalAdd_Click(object sender, EventArgs e)
        {
            List<XmItem> selectedList = _workspace.GetSelectedList();

            // The add is refused when the selection holds a DeItem, DwGCItem or FbSjzy. Other item
            // types are skipped, and an empty selection lets the add through.
            for (var i = 0; i < selectedList.Count; i++)
            {
                XmItem selectItem = selectedList[i];
                if (selectItem is DeItem) return;
                if ((selectItem is DwGCItem) == false && (selectItem is FbSjzy) == false) continue;
                return;
            }
            JgclMatchItemLB firstOrDefault = this.tlJgcl.FocusedNode.Tag as JgclMatchItemLB;
            if (firstOrDefault == null)
            {
                return;
            }
            XmItem content = new Qdgc();
            this.DataToXmItem(firstOrDefault, (Qdgc)content, "增加清单", true);
            // The import works on the workspace and the current unit.
            OuterSupport.ExcuteImportScMemo(_workspace, this.CurDwgc);
            _workspace.SelectSingleColumnCell(2);
        }
        /// <summary>
        /// a.	人材机发生变化和清单、子目发生变化时，应该重新排列甲供材料（除玻璃钢微纤）、主要材料、范筹材料 取材机的工日消耗量计算由数量和工日组成工料机新的规则，取人工机械消耗量文件单价构成人工内容作为定额第一条工料机明细
        ///b.	双击切换需满足工作区能够切换
        /// </summary>
        private void ReCalc()
        {
            // The project is re-matched only when DoReCalcFx returns true.
            if (ClCalcHelper.DoReCalcFx(_workspace, CurDwgc, ClMemoType.准默认, true))
            {
                RefreshData();
            }
        }
        /// <summary>
        /// 筛选材料指引数据列表
        /// <para></para>
        /// 增加items集合是所有的de项目或者工程措施项目时其中一项满足条件（单位或名称）时即保留此清单或定额分项子目
        /// 解决问题“如果是快捷添加现场签证，在材料指引过滤掉了不是工程量计算规则的清单与定额！”
        /// </summary>
        /// <param name="listGDM"></param>
        private List<XmItem> FilterGuideDataModelDeList(List<GuideDataModel> listGDM)
        {
            var deList = new List<XmItem>();

            // Flattens every model's DeList. Standard ration and bill entries are kept when any of
            // their child items satisfies the keyword; other entries, temporary ones included, are
            // kept when they satisfy it themselves.
            foreach (var xm in listGDM.SelectMany(xgd => xgd.DeList))
            {
                switch (xm.CurType)
                {
                    case ConstSchemeType.BzdeType:
                    case ConstSchemeType.BzqdType:
                        if (xm.XmItems != null)
                        {
                            if (xm.XmItems.Any(IsSatisfied))
                            {
                                deList.Add(xm);
                            }
                        }
                        break;
                    default:
                        var temXm = xm as TempDe;
                        if (temXm != null)
                        {
                            if (IsSatisfied(temXm))
                            {
                                deList.Add(xm);
                            }
                            break;
                        }

                        if (IsSatisfied(xm))
                        {
                            deList.Add(xm);
                        }
                        break;
                }
            }
            return deList;
        }

        /// <summary>
        /// 筛选当前单位工程的分项子目。
        /// <para></para>
        /// 考虑sfbo结构的情况
        /// </summary>
        private List<XmItem> FilterDwgcDeList()
        {
            var deList = new List<XmItem>();
            // Ration items are tested themselves. GCL container types are walked: direct ration
            // children are kept when they are not TempDe and they match, and other children are
            // recursed into. Any other node is dropped together with its subtree.
            void AddNode(XmItem xm)
            {
                if (xm is DeItem)
                {
                    if (IsSatisfied(xm))
                    {
                        deList.Add(xm);
                    }
                    return;
                }
                if (DwGCItem.IsGCLZcType(xm.CurType))
                {
                    foreach (var i in xm.XmItems)
                    {
                        if (i is DeItem)
                        {
                            if (!(i is TempDe) && IsSatisfied(i))
                            {
                                deList.Add(i);
                            }
                            continue;
                        }
                        AddNode(i);
                    }
                }
            }
            foreach (var xm in CurDwgc.XmItems)
            {
                AddNode(xm);
            }
            return deList;
        }

        private bool IsSatisfied(XmItem de)
        {
            // Items with Flag 1 never match. An empty keyword matches everything else, because
            // Contains of an empty string is true.
            if (de.Flag == 1) return false;

            var name = this.GetKeySearchText().Trim();
            var name2 = cbMatchRange.SelectedItem.ToString();
            if (name2 == "单位")
            {
                if ((de.DW ?? string.Empty).Contains(name))
                {
                    return true;
                }
            }
            else if (name2 == "名称")
            {
                if ((de.Name ?? string.Empty).Contains(name))
                {
                    return true;
                }
            }
            else if (name2 == "单位+名称")
            {
                // Name and unit are joined without a separator, so 混凝土 and m3 give 混凝土m3, which
                // matches the keyword 土m.
                if ((de.Name + (de.DW ?? string.Empty)).Contains(name))
                {
                    return true;
                }
            }
           
            return false;
        }

        private void tbKeySearch_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p1 =new Point(553, 46);    //滚动的距离是相对于控件的左上角。

                // On a right-button release, opens the keyword menu at a fixed point relative to
                // the text box.
                cmTextBox.Show(tbKeySearch, 553, 46);
            }

        }

        private void tbKeySearch_GotFocus(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Toggle state of the reallocation button: it is non-null while a reallocation object
        /// exists.
        /// </summary>
        private ZycCLPrice zycLcPrice = null;
        private void btnAutoAllocZycl_Click(object sender, EventArgs e)
        {
            CalcController calc = CalcController.Instance(_workspace);
            XmItem focus = _workspace.GetFocusedItem<XmItem>();
            // Without a focused project item nothing happens, not even the toggle.
            if (focus == null) return;

            if (zycLcPrice == null)
            {
                // Builds the price object for the focused item. The next click drops it and
                // restores the button text.
                zycLcPrice = new ZycCLPrice(calc, focus);
                this.btnAutoAllocZycl.Text = "停止重新分配";
            }
            else
            {
                zycLcPrice = null;
                this.btnAutoAllocZycl.Text = "重新分配材料";
            }
        }

        private 材料指引范筹材料控件 材料指引范筹材料控件1;
        private 材料指引清单计算控件 材料指引清单计算控件1;
        private TabControl tabControlZc;
        private ContextMenuStrip cmTextBox;
        private ContextMenuStrip cmTree;
        private ToolStripMenuItem addContextMenuItem;
        private ToolStripMenuItem 甲供工料重新计算ToolStripMenuItem;
        private ToolStripMenuItem 当前工程ToolStripMenuItem;
        private ToolStripMenuItem 清空关键词ToolStripMenuItem;

        /// <summary>
        /// The term of a labour formula that stands for the ration's own labour (单价), which is not added again.
        /// </summary>
        private string DJ
        {
            get { return "DJ"; }
        }

        /// <summary>
        /// The labour relation (人工关系) of the formula: labour is shared out only with one.
        /// </summary>
        private string RGGX
        {
            get { return "工日"; }
        }

        /// <summary>
        /// The main material chosen in the main-material page (its current row), else the first main-material
        /// line (LB 主) of the current unit's rations; null in a unit without one.
        /// </summary>
        private HLItem CurZc
        {
            get
            {
                return this.GetCurZcEx() ?? (this.CurDwgc == null ? null
                    : JgclMatchHelper.GetRationLines(this.CurDwgc).Select(x => x.Item2).FirstOrDefault(l => l.MainSource));
            }
        }

        private HLItem GetCurZcEx()
        {
            // Uses the first main-material grid. Returns null when there is no current row or the
            // bound item is not an HLItem.
            DataGridViewRow row = this.材料指引主要材料控件1.information.CurrentRow;
            return row == null ? null : row.DataBoundItem as HLItem;
        }

        /// <summary>
        /// The categories (HLItem.LB, or 甲供 for the client-supplied lines) of a radio button's text.
        /// </summary>
        private List<string> GetFilterTypeList(string radioButtonText)
        {
            if (radioButtonText == "甲供材料")
            {
                return new List<string> { "甲供" };
            }
            if (string.IsNullOrEmpty(radioButtonText) || radioButtonText == "全部")
            {
                return new List<string>();
            }
            // Any other text is its own category; for example, 机械 gives [机械].
            return new List<string> { radioButtonText };
        }

        /// <summary>
        /// 当前工程: matches the project again and rebuilds the tree.
        /// </summary>
        private void 当前工程ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RefreshData();
        }

        private void 清空关键词ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.tbKeySearch.Text = string.Empty;
        }

        private void 甲供工料重新计算ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ReCalc();
        }

        private void RefreshDataForSwitchTypeWindow()
        {
            this.RefreshData();
        }

        /// <summary>
        /// A category chosen in the tree's combo box: the next refresh rebuilds the tree.
        /// </summary>
        private void P3Touch操作()
        {
            this.ForceRefreshData = true;
        }

        /// <summary>
        /// A row of a ration (定额) or bill item, not a material.
        /// </summary>
        private bool IsDeRow(TreeListNode node)
        {
            return node != null && node.Tag is XmItem;
        }

        /// <summary>
        /// The main material changed: the detail lists of the focused material are shown again.
        /// </summary>
        private void ActiveZcChanged(object sender, EventArgs e)
        {
            this.RefreshDetailJgcl(null);
        }

        /// <summary>
        /// Fills the tree with the match result, one row per material; with keepFocusItem the material focused
        /// before stays focused.
        /// </summary>
        private void TreeListInit(cxTreeListPlus treeList, bool isClear, bool keepFocusItem)
        {
            string focusedBh = null;
            // The focused row's BH is remembered only when keepFocusItem is set and the focused
            // row is a match row.
            if (keepFocusItem && treeList.FocusedNode != null && treeList.FocusedNode.Tag is JgclMatchItemLB)
            {
                focusedBh = ((JgclMatchItemLB)treeList.FocusedNode.Tag).DwItem.BH;
            }
            treeList.BeginUnboundLoad();
            if (isClear)
            {
                // Without isClear, the new rows are appended after the existing ones.
                treeList.ClearNodes();
            }
            TreeListNode focus = null;
            foreach (JgclMatchItem match in this.JgMatchHelper.MatchResult)
            {
                TreeListNode node = treeList.AppendNode(new object[] { match.DwJgClItem.PerString, match.DwJgClItem.MC, match.DwJgClItem.DW, match.DwJgClItem.SL }, null);
                node.Tag = new JgclMatchItemLB { DwItem = match.DwJgClItem, ZycMatchItem = match };
                // The first row is the fallback focus, and a later row with the remembered BH
                // replaces it. For example, rows A, B and C with B remembered end with B focused.
                if (focus == null || match.DwJgClItem.BH == focusedBh)
                {
                    focus = node;
                }
            }
            treeList.EndUnboundLoad();
            if (focus != null)
            {
                treeList.FocusedNode = focus;
                // The focus handler is called directly so the detail pages follow the chosen row,
                // whether or not the tree raised its own event.
                this.tlJgcl_FocusedNodeChanged(treeList, null);
            }
        }

        /// <summary>
        /// Fills a bill item for the material of the row: its code, name, unit and quantity (times the window's
        /// default quantity), the row's text as its remark.
        /// </summary>
        private void DataToXmItem(JgclMatchItemLB lb, Qdgc item, string reason, bool isNew)
        {
            item.BH = lb.DwItem.BH;
            item.MC = lb.DwItem.MC;
            item.DW = lb.DwItem.DW;
            // The quantity is scaled by the default quantity box; 4 × 1.5 gives 6.
            item.SL = lb.DwItem.SL * this.CLYL;
            item.Text = reason;
            item.CurType = ConstSchemeType.ZcType;
        }

        /// <summary>
        /// Puts the item at the end of the node's catalog as one history step (its undo takes it off again).
        /// </summary>
        private IHistoryMemento AddNewHLItem(ActiveCatalogItem currentNode, XmItem xmitem, GenAndSetMementoMonitor monitor, object parentId, string reason)
        {
            // Assigned only inside the action, so the value returned is whatever that run set.
            IHistoryMemento added = null;
            GcCatalog catalog = currentNode.Catalog;
            _workspace.Runer.PerformAction(ws =>
            {
                catalog.XmItems.Add(xmitem);
                // Each add and each undo recalculates the whole project.
                ws.Calcer.CalcProject(true);
                added = new WorkspaceHistoryMemento(ws, () =>
                {
                    catalog.XmItems.Remove(xmitem);
                    ws.Calcer.CalcProject(true);
                });
                return added;
            }, false);
            return added;
        }

        /// <summary>
        /// The main material curZc set in the rations of the entry (those lines the condition passes); the entry
        /// is marked until the step is undone.
        /// </summary>
        private IHistoryMemento InitGXXmSet(JgclMatchItem matchItem, long newZcId, HLItem curZc, Func<HLItem, bool> condition, string memo)
        {
            // The condition picks which ration lines receive curZc; btnReplaceZc passes one that
            // accepts every line.
            IHistoryMemento set = BusinessHandInMementoFactory.SetMainMaterial(matchItem, curZc, condition);
            // The mark's callback sets Mark back to null.
            matchItem.Mark = new ZyClfgMark(() => matchItem.Mark = null);
            matchItem.RelMatched = memo;
            return set;
        }

        /// <summary>
        /// Runs the command as one history step of the workspace: the steps it keeps (AddContentMedn) are undone
        /// together, last first, and the project is calculated.
        /// </summary>
        private void ExcuteCommandWithHistory(ExcuteCommand cmd)
        {
            _workspace.Runer.PerformAction(ws =>
            {
                // Leftover steps are taken out and dropped first, so only the steps recorded by
                // cmd end up in this history step.
                ws.TakeContentMedns();
                cmd();
                List<IHistoryMemento> steps = ws.TakeContentMedns();
                // A command that recorded nothing produces no memento and no recalculation.
                if (steps.Count == 0)
                {
                    return null;
                }
                ws.Calcer.CalcProject(true);
                return new WorkspaceHistoryMemento(ws, () =>
                {
                    // Undo runs the last step first: a relation step followed by a main-material
                    // set is undone as set, then relation.
                    for (int i = steps.Count - 1; i >= 0; i--)
                    {
                        steps[i].PerformUndo();
                    }
                    ws.Calcer.CalcProject(true);
                });
            }, false);
        }

        /// <summary>
        /// Builds the window: three top strips (scope radios, category radios, and the keyword and
        /// default boxes), the match tree on the left, the detail tabs on the right, and a bottom
        /// row of buttons. Each handler is attached only after its control's starting value is set
        /// (checked radios, combo indexes, box texts). This way building the form runs no refresh
        /// while the helpers are still null. The tab order is 范筹材料, the main-material control, then
        /// 清单计算. rbnJGCL starts checked, and button1 closes the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlData = new Panel();
            this.pnlMainData = new Panel();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel4 = new Panel();
            this.pnlBotton = new Panel();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.splitContainerGlj = new SplitContainer();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.flowLayoutPanel3 = new FlowLayoutPanel();
            this.flowLayoutPanel4 = new FlowLayoutPanel();
            this.tlJgcl = new cxTreeListPlus();
            this.treeListColumn1 = new TreeListColumn();
            this.treeListColumn2 = new TreeListColumn();
            this.treeListColumn3 = new TreeListColumn();
            this.treeListColumn4 = new TreeListColumn();
            this.tabControl2 = new TabControl();
            this.tabPage3 = new TabPage();
            this.tabPage4 = new TabPage();
            this.tabControlZc = new TabControl();
            this.材料指引主要材料控件1 = new 材料指引主要材料控件();
            this.材料指引主要材料控件2 = new 材料指引主要材料控件();
            this.材料指引范筹材料控件1 = new 材料指引范筹材料控件();
            this.材料指引清单计算控件1 = new 材料指引清单计算控件();
            this.selectPanelUcGLJ = new SelectPanelUserControl();
            this.rbtCurDw = new RadioButton();
            this.rbtDocument = new RadioButton();
            this.btnImport = new Button();
            this.label3 = new Label();
            this.rbnAll = new RadioButton();
            this.rbnCL = new RadioButton();
            this.rbnJX = new RadioButton();
            this.rbnSB = new RadioButton();
            this.rbnYZGJ = new RadioButton();
            this.rbnJGCL = new RadioButton();
            this.label5 = new Label();
            this.cbFilterRange = new ComboBox();
            this.tbKeySearch = new TextBox();
            this.cbMatchRange = new ComboBox();
            this.ckbAutoKeyword = new CheckBox();
            this.ckbChangeDemc = new CheckBox();
            this.label6 = new Label();
            this.tbDefaultSl = new RaldaZa.Framework.UIBase.TextBoxEx();
            this.label7 = new Label();
            this.labelDJXS = new Label();
            this.tbDefaultDj = new RaldaZa.Framework.UIBase.TextBoxEx();
            this.btnSetting = new Button();
            this.btnFS = new Button();
            this.btnRefresh = new Button();
            this.btnGuideMode = new Button();
            this.btnReplace = new Button();
            this.btnAdd = new Button();
            this.button1 = new Button();
            this.btnClBcDe = new Button();
            this.ckbBcDeRG = new CheckBox();
            this.btnReplaceZc = new Button();
            this.ckbNextQd = new CheckBox();
            this.btnPersonalAdd = new Button();
            this.btnAutoAllocZycl = new Button();
            this.cmTextBox = new ContextMenuStrip(this.components);
            this.清空关键词ToolStripMenuItem = new ToolStripMenuItem();
            this.cmTree = new ContextMenuStrip(this.components);
            this.addContextMenuItem = new ToolStripMenuItem();
            this.甲供工料重新计算ToolStripMenuItem = new ToolStripMenuItem();
            this.当前工程ToolStripMenuItem = new ToolStripMenuItem();
            this.SuspendLayout();
            // panel1: 范围（当前单位工程 / 整个工程）, 导入
            this.rbtCurDw.Name = "rbtCurDw";
            this.rbtCurDw.Text = "当前单位工程";
            this.rbtCurDw.AutoSize = true;
            this.rbtCurDw.Checked = true;
            this.rbtCurDw.CheckedChanged += new EventHandler(this.rbtCurDw_CheckedChanged);
            this.rbtDocument.Name = "rbtDocument";
            this.rbtDocument.Text = "整个工程";
            this.rbtDocument.AutoSize = true;
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "导入";
            this.btnImport.Visible = false;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Controls.Add(this.rbtCurDw);
            this.flowLayoutPanel1.Controls.Add(this.rbtDocument);
            this.flowLayoutPanel1.Controls.Add(this.btnImport);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 30;
            this.panel1.Name = "panel1";
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            // panel4: 材料类别
            this.label3.Name = "label3";
            this.label3.Text = "材料类别:";
            this.label3.AutoSize = true;
            this.label3.Margin = new Padding(3, 6, 3, 0);
            RadioButton[] categories = { this.rbnAll, this.rbnCL, this.rbnJX, this.rbnSB, this.rbnYZGJ, this.rbnJGCL };
            string[] names = { "rbnAll", "rbnCL", "rbnJX", "rbnSB", "rbnYZGJ", "rbnJGCL" };
            string[] texts = { "全部", "材料", "机械", "设备", "预制构件", "甲供材料" };
            this.flowLayoutPanel4.Dock = DockStyle.Fill;
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Controls.Add(this.label3);
            for (int i = 0; i < categories.Length; i++)
            {
                categories[i].Name = names[i];
                categories[i].Text = texts[i];
                categories[i].AutoSize = true;
                categories[i].Checked = categories[i] == this.rbnJGCL;
                categories[i].CheckedChanged += new EventHandler(this.rbnCLLB_CheckedChanged);
                this.flowLayoutPanel4.Controls.Add(categories[i]);
            }
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Height = 30;
            this.panel4.Name = "panel4";
            this.panel4.Controls.Add(this.flowLayoutPanel4);
            // panel2: 筛选范围, 关键词, 匹配范围, 默认数量与单价系数
            this.label5.Name = "label5";
            this.label5.Text = "关键词:";
            this.label5.AutoSize = true;
            this.label5.Margin = new Padding(3, 6, 3, 0);
            this.cbFilterRange.Name = "cbFilterRange";
            this.cbFilterRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFilterRange.Items.AddRange(new object[] { "当前单位工程", "当前建设项目" });
            this.cbFilterRange.SelectedIndex = 0;
            this.cbFilterRange.Width = 100;
            this.cbFilterRange.SelectedIndexChanged += new EventHandler(this.cbFilterRange_SelectedIndexChanged);
            this.tbKeySearch.Name = "tbKeySearch";
            this.tbKeySearch.Width = 160;
            this.tbKeySearch.ContextMenuStrip = this.cmTextBox;
            this.tbKeySearch.TextChanged += new EventHandler(this.tbKeySearch_TextChanged);
            this.tbKeySearch.MouseUp += new MouseEventHandler(this.tbKeySearch_MouseUp);
            this.tbKeySearch.GotFocus += new EventHandler(this.tbKeySearch_GotFocus);
            this.cbMatchRange.Name = "cbMatchRange";
            this.cbMatchRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMatchRange.Items.AddRange(new object[] { "名称", "单位", "单位+名称" });
            this.cbMatchRange.SelectedIndex = 0;
            this.cbMatchRange.Enabled = false;
            this.cbMatchRange.Width = 90;
            this.cbMatchRange.SelectedIndexChanged += new EventHandler(this.cbMatchRange_SelectedIndexChanged);
            this.ckbAutoKeyword.Name = "ckbAutoKeyword";
            this.ckbAutoKeyword.Text = "自动关键词";
            this.ckbAutoKeyword.AutoSize = true;
            this.ckbAutoKeyword.CheckedChanged += new EventHandler(this.ckbAutoKeyword_CheckedChanged);
            this.ckbChangeDemc.Name = "ckbChangeDemc";
            this.ckbChangeDemc.Text = "修改定额名称";
            this.ckbChangeDemc.AutoSize = true;
            this.label6.Name = "label6";
            this.label6.Text = "默认数量:";
            this.label6.AutoSize = true;
            this.label6.Margin = new Padding(3, 6, 3, 0);
            this.tbDefaultSl.Name = "tbDefaultSl";
            this.tbDefaultSl.Text = "1";
            this.tbDefaultSl.Width = 50;
            this.tbDefaultSl.TextChanged += new EventHandler(this.tbDefaultSl_TextChanged);
            this.tbDefaultSl.KeyDown += new KeyEventHandler(this.tbDefaultSl_KeyDown);
            this.labelDJXS.Name = "labelDJXS";
            this.labelDJXS.Text = "单价系数:";
            this.labelDJXS.AutoSize = true;
            this.labelDJXS.Margin = new Padding(3, 6, 3, 0);
            this.tbDefaultDj.Name = "tbDefaultDj";
            this.tbDefaultDj.Text = "1";
            this.tbDefaultDj.Width = 50;
            this.tbDefaultDj.TextChanged += new EventHandler(this.tbDefaultDj_TextChanged);
            this.tbDefaultDj.KeyDown += new KeyEventHandler(this.tbDefaultDj_KeyDown);
            this.label7.Name = "label7";
            this.label7.AutoSize = true;
            this.flowLayoutPanel2.Dock = DockStyle.Fill;
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Controls.AddRange(new Control[] { this.cbFilterRange, this.label5, this.tbKeySearch, this.cbMatchRange, this.ckbAutoKeyword, this.ckbChangeDemc, this.label6, this.tbDefaultSl, this.labelDJXS, this.tbDefaultDj, this.label7 });
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Height = 30;
            this.panel2.Name = "panel2";
            this.panel2.Controls.Add(this.flowLayoutPanel2);
            // tlJgcl: the matched materials
            this.treeListColumn1.Caption = "材料";
            this.treeListColumn1.FieldName = "材料";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 260;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "名称";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn3.Caption = "单位";
            this.treeListColumn3.FieldName = "单位";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn4.Caption = "数量";
            this.treeListColumn4.FieldName = "数量";
            this.treeListColumn4.Name = "treeListColumn4";
            this.tlJgcl.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4 });
            this.tlJgcl.Dock = DockStyle.Fill;
            this.tlJgcl.Name = "tlJgcl";
            this.tlJgcl.ContextMenuStrip = this.cmTree;
            this.tlJgcl.GetNodeValue = this.OnGetNodeValue;
            this.tlJgcl.SetNodeValue = this.OnSetNodeValue;
            this.tlJgcl.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.tlJgcl_FocusedNodeChanged);
            this.tlJgcl.DoubleClick += new EventHandler(this.tlJgcl_DoubleClick);
            this.tlJgcl.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.tlJgcl_NodeCellStyle);
            // cmTree / cmTextBox
            this.addContextMenuItem.Name = "addContextMenuItem";
            this.addContextMenuItem.Text = "增加清单";
            this.addContextMenuItem.Click += new EventHandler(this.btnAdd_Click);
            this.甲供工料重新计算ToolStripMenuItem.Name = "甲供工料重新计算ToolStripMenuItem";
            this.甲供工料重新计算ToolStripMenuItem.Text = "甲供工料重新计算";
            this.甲供工料重新计算ToolStripMenuItem.Click += new EventHandler(this.甲供工料重新计算ToolStripMenuItem_Click);
            this.当前工程ToolStripMenuItem.Name = "当前工程ToolStripMenuItem";
            this.当前工程ToolStripMenuItem.Text = "当前工程";
            this.当前工程ToolStripMenuItem.Click += new EventHandler(this.当前工程ToolStripMenuItem_Click);
            this.cmTree.Name = "cmTree";
            this.cmTree.Items.AddRange(new ToolStripItem[] { this.addContextMenuItem, this.甲供工料重新计算ToolStripMenuItem, this.当前工程ToolStripMenuItem });
            this.清空关键词ToolStripMenuItem.Name = "清空关键词ToolStripMenuItem";
            this.清空关键词ToolStripMenuItem.Text = "清空关键词";
            this.清空关键词ToolStripMenuItem.Click += new EventHandler(this.清空关键词ToolStripMenuItem_Click);
            this.cmTextBox.Name = "cmTextBox";
            this.cmTextBox.Items.Add(this.清空关键词ToolStripMenuItem);
            // tabControl2: 范筹材料 (the rations found), 主要材料, 清单计算
            this.材料指引范筹材料控件1.Dock = DockStyle.Fill;
            this.材料指引范筹材料控件1.Name = "材料指引范筹材料控件1";
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "范筹材料";
            this.tabPage3.Controls.Add(this.材料指引范筹材料控件1);
            this.材料指引主要材料控件1.Name = "材料指引主要材料控件1";
            this.材料指引清单计算控件1.Dock = DockStyle.Fill;
            this.材料指引清单计算控件1.Name = "材料指引清单计算控件1";
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "清单计算";
            this.tabPage4.Controls.Add(this.材料指引清单计算控件1);
            this.tabControl2.Dock = DockStyle.Fill;
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.TabPages.Add(this.tabPage3);
            this.tabControl2.TabPages.Add(this.材料指引主要材料控件1);
            this.tabControl2.TabPages.Add(this.tabPage4);
            this.tabControl2.SelectedIndexChanged += new EventHandler(this.tabControl2_SelectedIndexChanged);
            this.材料指引主要材料控件2.Name = "材料指引主要材料控件2";
            this.材料指引主要材料控件2.Text = "主要材料（工料机）";
            this.tabControlZc.Dock = DockStyle.Fill;
            this.tabControlZc.Name = "tabControlZc";
            this.tabControlZc.TabPages.Add(this.材料指引主要材料控件2);
            this.selectPanelUcGLJ.Dock = DockStyle.Fill;
            this.selectPanelUcGLJ.Name = "selectPanelUcGLJ";
            this.selectPanelUcGLJ.Controls.Add(this.tabControlZc);
            this.splitContainerGlj.Dock = DockStyle.Fill;
            this.splitContainerGlj.Name = "splitContainerGlj";
            this.splitContainerGlj.Panel1.Controls.Add(this.tabControl2);
            this.splitContainerGlj.Panel2.Controls.Add(this.selectPanelUcGLJ);
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.splitContainerGlj);
            this.splitContainer2.SplitterMoving += new SplitterCancelEventHandler(this.splitContainer2_SplitterMoving);
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tlJgcl);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.SplitterMoving += new SplitterCancelEventHandler(this.splitContainer1_SplitterMoving);
            this.pnlMainData.Dock = DockStyle.Fill;
            this.pnlMainData.Name = "pnlMainData";
            this.pnlMainData.Controls.Add(this.splitContainer1);
            this.pnlData.Dock = DockStyle.Fill;
            this.pnlData.Name = "pnlData";
            this.pnlData.Controls.Add(this.pnlMainData);
            this.pnlData.Controls.Add(this.panel2);
            this.pnlData.Controls.Add(this.panel4);
            this.pnlData.Controls.Add(this.panel1);
            // pnlBotton: the buttons
            Button[] buttons = { this.btnRefresh, this.btnAdd, this.btnPersonalAdd, this.btnReplace, this.btnReplaceZc, this.btnClBcDe, this.btnAutoAllocZycl, this.btnFS, this.btnSetting, this.btnGuideMode, this.button1 };
            string[] buttonNames = { "btnRefresh", "btnAdd", "btnPersonalAdd", "btnReplace", "btnReplaceZc", "btnClBcDe", "btnAutoAllocZycl", "btnFS", "btnSetting", "btnGuideMode", "button1" };
            string[] buttonTexts = { "刷新", "增加", "个人措施增加", "替换范筹", "替换主材", "计算编辑定额", "重新分配材料", "范筹", "设置", "指引模式", "关闭" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Name = buttonNames[i];
                buttons[i].Text = buttonTexts[i];
                buttons[i].AutoSize = true;
                buttons[i].ForeColor = this.GetBtnColor(true);
            }
            this.btnGuideMode.Visible = false;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnPersonalAdd.Click += new EventHandler(this.btnPersonalAdd_Click);
            this.btnReplace.Click += new EventHandler(this.btnReplace_Click);
            this.btnReplaceZc.Click += new EventHandler(this.btnReplaceZc_Click);
            this.btnClBcDe.Click += new EventHandler(this.btnClBcDe_Click);
            this.btnAutoAllocZycl.Click += new EventHandler(this.btnAutoAllocZycl_Click);
            this.btnFS.Click += new EventHandler(this.btnFS_Click);
            this.btnSetting.Click += new EventHandler(this.btnSetting_Click);
            this.button1.Click += (s, e) => this.Close();
            this.ckbBcDeRG.Name = "ckbBcDeRG";
            this.ckbBcDeRG.Text = "补充定额人工";
            this.ckbBcDeRG.AutoSize = true;
            this.ckbBcDeRG.CheckedChanged += new EventHandler(this.ckbBcDeRG_CheckedChanged);
            this.ckbNextQd.Name = "ckbNextQd";
            this.ckbNextQd.Text = "增加后下移";
            this.ckbNextQd.AutoSize = true;
            this.flowLayoutPanel3.Dock = DockStyle.Fill;
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Controls.AddRange(buttons);
            this.flowLayoutPanel3.Controls.Add(this.ckbBcDeRG);
            this.flowLayoutPanel3.Controls.Add(this.ckbNextQd);
            this.pnlBotton.Dock = DockStyle.Bottom;
            this.pnlBotton.Height = 36;
            this.pnlBotton.Name = "pnlBotton";
            this.pnlBotton.Controls.Add(this.flowLayoutPanel3);
            // 材料指引窗口
            this.ClientSize = new Size(1000, 600);
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.pnlBotton);
            this.Name = "材料指引窗口";
            this.Text = "材料指引";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Shown += new EventHandler(this.材料指引窗口_Shown);
            this.FormClosed += new FormClosedEventHandler(this.材料指引窗口_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
