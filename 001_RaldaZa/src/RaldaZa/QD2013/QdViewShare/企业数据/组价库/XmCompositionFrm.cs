/*
 * Lists composition schemes from the library for the current bill item (CurQd), lets the user
 * narrow them by tags, name text and an apply range, and calculates the composition of the focused
 * scheme. zjQueryParams is the shared query state: Init fills its Bills from the workspace
 * document, the search button and FindUserTags add the name, range and tags, and both
 * ZjFunction.GetZjdgk and DafnyZjLib.GetZj read it. Loading runs on a background task and hands
 * the tree update to the UI thread through Invoke. Focusing a scheme runs DoZj synchronously,
 * stores the mapped tables on CurQd.adapterDataSet and binds the "组价" table to the ResultTL in
 * panel2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using System.Threading.Tasks;
using RaldaZa.UIControl;
using System.Data.OleDb;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Controls;
using RaldaZa.QD2013.Model.组价;
using System.CodeDom;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using RaldaZa.QD2013.BLL;
using CxXxjDbLibrary;
using System.Windows.Forms.PropertyGridInternal;
using DevExpress.XtraBars;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.QdViewShare.企业数据.Interface;

namespace RaldaZa.QD2013.QdViewShare.企业数据.组价库
{
    /// <summary>
    /// 此窗体为组价库界面
    /// </summary>
    public partial class XmCompositionFrm : BaseNavigationViewFrom, IEnterpriseDataView
    {
        /// <summary>
        /// Current overlay created by ShowOpaqueLayer; it is null while no overlay is shown, and
        /// HideOpaqueLayer sets it back to null.
        /// </summary>
        private OpaqueLayer m_OpaqueLayer;
        /// <summary>
        /// Query state shared by every load and calculation; it is created once in the constructor
        /// and then changed in place rather than replaced.
        /// </summary>
        ZjQueryParams zjQueryParams;
        string _bH;
        /// <summary>
        /// Gate for RefreshData, which does nothing while this is false.
        /// </summary>
        bool _inited;
        /// <summary>
        /// Distinct tags of the last library load, with "全部" and "尚未分类" inserted at the front; the
        /// tag check list is rebuilt from it on each filter change.
        /// </summary>
        List<string> _userTags;
        /// <summary>
        /// Result of the latest library query; ExecFindToData replaces it from its background task
        /// and the double-click handler searches it.
        /// </summary>
        List<QdxModelPlus> _qdxModels;
        /// <summary>
        /// Tags confirmed with the OK button; null until OK is first pressed, and an empty list
        /// when OK is pressed with nothing checked.
        /// </summary>
        List<string> _selectedTags;
        /// <summary>
        /// Only its FuncActionKind is read, in SetQueryParams, to decide whether the project-type
        /// fields are set.
        /// </summary>
        ZjFilterQuery dialogFilterQuery = new ZjFilterQuery();
        /// <summary>
        /// Which pane this view counts as; the focus handler branches on it, and it starts as
        /// WorkspaceA.
        /// </summary>
        DocumentWorkspace.DockWorkspaceKind _dockKind = DocumentWorkspace.DockWorkspaceKind.WorkspaceA;
        #region 属性
        IDocumentWorkspace _workspace;
        public IDocumentWorkspace Workspace { get => _workspace; set => _workspace = value; }
        public string BH { get => _bH; set => _bH = value; }
        Model.XmItem _curQd;
        public Model.XmItem CurQd { get => _curQd; set => _curQd = value; }
        #endregion
        #region 组价model
        /// <summary>
        /// 组价model
        /// </summary>
        class ZjGroup
        {
            public List<QdxModelPlus> Tag { get; set; }
            public string MC { get; set; }
            public string DW { get; set; }
            public string XMTZ { get; set; }
            public double Rate { get; set; }
        }
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Panel flowLayoutPanel1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.Button btnMatchRule;
        private System.Windows.Forms.ComboBox cbApplyRange;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel flowLayoutPanel2;
        private InvokeDataActionKindPanle invokeDataActionKindPanel1;
        private System.Windows.Forms.CheckBox chkHs;
        private System.Windows.Forms.CheckBox chkSl;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand17;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand18;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand19;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand20;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand21;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand22;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand23;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand24;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand25;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand26;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand27;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand28;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand29;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand30;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand31;
        /// <summary>
        /// Second tree; double-clicking a node in it looks up the matching library scheme through
        /// the node's RootQDComponents value and recalculates.
        /// </summary>
        public cxTreeListPlus tlZjFaInfos;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit InplaceDefaultEditor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit _XMMC_;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riDW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit CheckEditForZYXM;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxForLB;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBoxForDW;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNone;
        /// <summary>
        /// Tree bound to the CXK of each loaded scheme; the "_VM_" value of its nodes is read back
        /// as QdxModelPlus, and moving its focus starts the calculation.
        /// </summary>
        public cxTreeListPlus tlZjQdInfo;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand43;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand44;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand45;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand49;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand46;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand47;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand48;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand50;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand51;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand52;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand53;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand54;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand55;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand56;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand57;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand58;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand59;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand60;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand61;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand62;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand63;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand65;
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
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand32;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand33;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand34;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand35;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand36;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand37;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand38;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand39;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand40;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand41;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand42;
        private DevExpress.XtraTreeList.Columns.TreeListBand 使用次数;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand64;
        /// <summary>
        /// Shows up to five tag names joined by commas and hosts the tag check list.
        /// </summary>
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit1;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Check list of tags without the two fixed entries; its items are rebuilt by InitTags and
        /// FilterTags.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl cblTags;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox txtTagFilter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        #endregion

        public XmCompositionFrm(IDocumentWorkspace documentWorkspace)
        {
            // The parameters are created before InitializeComponent, so they exist before any
            // control is built; Workspace is assigned afterwards, and a null workspace later gives
            // Init an empty bill list rather than an error.
            zjQueryParams = new ZjQueryParams();
            InitializeComponent();
            this.Workspace = documentWorkspace;
        }
        #region 窗体函数
        /// <summary>
        /// 编辑窗体打开前置灰打开
        /// </summary>
        /// <param name="control">需要置灰的控件</param>
        /// <param name="alpha">透明度</param>
        /// <param name="showLoadingImage">True为需要显示正在载入 false为不现实正在载入</param>
        protected void ShowOpaqueLayer(Control control, int alpha, bool showLoadingImage)
        {
            // An overlay already held by this form is removed first, which also re-enables both
            // trees through HideOpaqueLayer.
            if (this.m_OpaqueLayer != null)
            {
                this.HideOpaqueLayer();
            }

            // Any child already named "OpaqueLayer" stops the method here, so this method never
            // adds a second overlay to the same control, and m_OpaqueLayer then stays null.
            for (int i = 0; i < control.Controls.Count; ++i)
            {
                if (control.Controls[i].Name == "OpaqueLayer")
                {
                    return;
                }
            }
            // The branches differ only in the callback handed to OpaqueLayer: an empty action when
            // the loading image is wanted, null otherwise.
            if (showLoadingImage)
            {
                this.m_OpaqueLayer = new OpaqueLayer(control, alpha, new Action(() =>
                {
                }));
            }
            else
            {
                this.m_OpaqueLayer = new OpaqueLayer(control, alpha, null);
            }

            // This name is what the loop above looks for on the next call.
            this.m_OpaqueLayer.Name = "OpaqueLayer";

            control.Controls.Add(this.m_OpaqueLayer);
            // Brought to the front so it covers the control's other children.
            this.m_OpaqueLayer.BringToFront();
        }



        /// <summary>
        /// 编辑窗体结束后清楚置灰状态
        /// </summary>
        protected void HideOpaqueLayer()
        {
            // The overlay is sent back, hidden, closed and disposed in that order, then the
            // reference is dropped so a later ShowOpaqueLayer starts fresh.
            if (this.m_OpaqueLayer != null)
            {
                this.m_OpaqueLayer.SendToBack();
                this.m_OpaqueLayer.Visible = false;
                this.m_OpaqueLayer.Close();
                this.m_OpaqueLayer.Dispose();
                this.m_OpaqueLayer = null;
            }

            // Runs even when no overlay exists, so every call re-enables tlZjQdInfo and
            // tlZjFaInfos.
            this.ResetReadOnlyState();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            base.Init();
            // Bills must be set before InitTags, whose library query reads zjQueryParams; it holds
            // every Qingdan item of the document, or an empty list when the workspace or its
            // document is null.
            zjQueryParams.Bills = this.Workspace == null || this.Workspace.Document == null ? new List<Model.XmItem>() : this.Workspace.Document.GetAllRange(new RaldaZa.QD2013.WorkSpace.WorkSpaceAction.Filter<RaldaZa.QD2013.Model.Interface.IXmItem>(), x => x.ItemKind == XmItemKind.Qingdan);

            #region 绑定查询条件
            // InitTags loads the library once to gather tags; InitApplyRange appends four fixed
            // ranges and selects the first.
            InitTags();
            InitApplyRange();
            #endregion
        }
        public void RefreshData()
        {
            if (!_inited)
            {
                return;
            }
            InvokeActionExcute.DoInvokeAction(() =>
            {
                // The page size equals the number of child items of CurQd, so one page holds them
                // all before the tree is rebuilt.
                tlZjQdInfo.PageSize = this.CurQd.XMGL_XMZXMs.Count;
                tlZjQdInfo.BuildTree();
            });

        }

        private void InitTags()
        {
            // Every loaded model is unselected and gets a fresh GUID key, so keys differ from one
            // load to the next.
            _qdxModels = ZjFunction.GetZjdgk(zjQueryParams);
            _qdxModels.ForEach((x) =>
            {
                x.IsSelected = false;
                x.QdItem_Key = Convert.ToString(Guid.NewGuid());
            });
            // GroupBy on the tag itself yields each distinct tag once, in first-seen order.
            _userTags = _qdxModels.SelectMany(x => x.Tags).GroupBy(x => x).Select(x => x.Key).ToList();
            // Inserting "尚未分类" and then "全部" at index 0 leaves "全部" first. Example: tags A, B, C,
            // D give 全部, 尚未分类, A, B, C, D, and the popup text becomes "全部,尚未分类,A,B,C".
            _userTags.Insert(0, "尚未分类");
            _userTags.Insert(0, "全部");
            popupContainerEdit1.Text = String.Join(",", _userTags.Take(5));

            // BeginUpdate and EndUpdate batch the refill so the list redraws once.
            cblTags.BeginUpdate();
            cblTags.Items.Clear();

            foreach (string s in _userTags)
            {
                // The two fixed entries stay in _userTags but are never offered as checkable
                // items.
                if (new string[] { "全部", "尚未分类" }.Contains(s))
                {

                }
                else
                {
                    cblTags.Items.Add(s);
                }
            }

            cblTags.EndUpdate();
        }
        private void FilterTags(string input)
        {
            // Blank or whitespace input restores every tag; rebuilding the items drops their check
            // marks, which QueryPopUp restores from _selectedTags only when the popup next opens.
            if (string.IsNullOrWhiteSpace(input))
            {
                cblTags.Items.Clear();

                foreach (string s in _userTags)
                {
                    if (new string[] { "全部", "尚未分类" }.Contains(s))
                    {

                    }
                    else
                    {
                        cblTags.Items.Add(s);
                    }
                }
            }
            else
            {
                cblTags.Items.Clear();

                foreach (string s in _userTags)
                {
                    // The match is a case-sensitive substring test: input "B" keeps "AB" and "B1"
                    // but not "b1".
                    if (s.Contains(input))
                    {
                        if (new string[] { "全部", "尚未分类" }.Contains(s))
                        {

                        }
                        else
                        {
                            cblTags.Items.Add(s);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Items are appended without clearing, and index 0 ("适用") is the default that the clear
        /// button returns to.
        /// </summary>
        private void InitApplyRange()
        {
            cbApplyRange.Items.Add("适用");
            cbApplyRange.Items.Add("适用同专业");
            cbApplyRange.Items.Add("适用同单位");
            cbApplyRange.Items.Add("适用同层级");
            cbApplyRange.SelectedIndex = 0;
        }
        /// <summary>
        /// Reads the focused scheme of tlZjQdInfo through its "_VM_" value, so a node must be
        /// focused; the specialty code comes from CurQd rather than from the scheme.
        /// </summary>
        private void SetQueryParams()
        {
            zjQueryParams.调用范围 = cbApplyRange.Text;
            var item = tlZjQdInfo.FocusedNode;
            var model = item.GetValue("_VM_") as QdxModelPlus;


            zjQueryParams.清单项目编码 = model.XMBH;

            zjQueryParams.专业名称 = model.ZYMC;

            zjQueryParams.SpecialtyTypeCode = CurQd.MergerSpecialtyTypeCode;

            zjQueryParams.单位工程 = model.DWGCMC;

            zjQueryParams.子单位工程 = model.SUBDWGCMC;

            // Project-type fields change only when dialogFilterQuery is in Add mode and GCLXMK is
            // "2" or "3"; for any other value they keep whatever earlier queries left in
            // zjQueryParams.
            if (dialogFilterQuery.FuncActionKind == FuncActionKind.Add)
            {
                if (model.GCLXMK == "2")
                {
                    zjQueryParams.民营 = "是";
                    zjQueryParams.工程类型名称 = "费率工程";
                    zjQueryParams.工程类型编号 = "0201";
                }
                if (model.GCLXMK == "3")
                {
                    zjQueryParams.民营 = "是";
                    zjQueryParams.工程类型名称 = "措施项目";
                    zjQueryParams.工程类型编号 = "0303";
                }
            }
        }

        public void RefreshQdYBH()
        {
        }

        /// <summary>
        /// 组价分析：the pane of the paired view this window is docked in (the composition list, A), the other pane
        /// (B) shows the rations of the composition for the bill item.
        /// </summary>
        public Panel ResultUCTLPanel { get { return this.panel2; } }

        /// <summary>
        /// The focus handler reads this to decide which pane receives the calculated result.
        /// </summary>
        public DocumentWorkspace.DockWorkspaceKind GetCurWorkspaceDockKind()
        {
            return this._dockKind;
        }

        /// <summary>
        /// Only WorkspaceB has an effect: it makes panel2 visible; any other kind is ignored.
        /// </summary>
        private void OpenAssociatedWorkspace(WorkspaceKind kind)
        {
            if (kind == WorkspaceKind.WorkspaceB)
            {
                this.ResultUCTLPanel.Visible = true;
            }
        }

        private void RefreshWorkspace(WorkspaceKind kind, object data, InvokeDataActionKind invokeDataActionKind)
        {
            // panel2 must hold at least one ResultTL, since First throws when it holds none; the
            // first one is bound to the "组价" table of CurQd.adapterDataSet, or to null when no
            // data set has been calculated yet.
            if (kind == WorkspaceKind.WorkspaceB)
            {
                var tl = this.ResultUCTLPanel.Controls.OfType<ResultTL>().First();
                tl.DataSource = this.CurQd.adapterDataSet == null ? null : this.CurQd.adapterDataSet.Tables["组价"];
            }
        }

        /// <summary>
        /// Only WorkspaceA is handled, by moving focus to tlZjQdInfo.
        /// </summary>
        private void SwithWorkspace(WorkspaceKind kind)
        {
            if (kind == WorkspaceKind.WorkspaceA)
            {
                this.tlZjQdInfo.Focus();
            }
        }

        /// <summary>The tags picked in the tag list narrow the library; nothing picked: all tags.</summary>
        private bool FindUserTags()
        {
            // A copy of _selectedTags is passed, so later popup edits do not change a query
            // already set up; null means no tag filter. The method returns true in every case.
            zjQueryParams.Tags = _selectedTags == null || _selectedTags.Count == 0 ? null : new List<string>(_selectedTags);
            return true;
        }

        private void ResetReadOnlyState()
        {
            // Both trees are enabled again; HideOpaqueLayer calls this on every run.
            this.tlZjQdInfo.Enabled = true;
            this.tlZjFaInfos.Enabled = true;
        }

        private void DoZj(QdxModelPlus qdxModel, InvokeDataActionKind invokeDataActionKind, bool isHs = true, bool isSl = true)
        {
            // Converts the library model with ReflectionHelper.Conver2QdxModelByCxk and passes it
            // on with the same flags.
            this.DoZj(ReflectionHelper.Conver2QdxModelByCxk(qdxModel), invokeDataActionKind, isHs, isSl);
        }

        /// <summary>
        /// 计算子目量
        /// </summary>
        /// <param name="qdxModel"></param>
        /// <param name="invokeDataActionKind"></param>
        /// <param name="isHs"></param>
        /// <param name="isSl"></param>
        private void DoZj(QdxModel qdxModel, InvokeDataActionKind invokeDataActionKind, bool isHs = true, bool isSl = true)
        {
            // The task is run synchronously, so the caller waits until GetZj has run and
            // adapterDataSet is replaced, which is why RefreshWorkspace can read it right after;
            // an exception inside the task is kept on the Task rather than thrown to the caller.
            var t = new Task(() =>
            {
                var list = DafnyZjLib.GetZj(qdxModel, zjQueryParams, isHs, isSl);
                // The calculated list is mapped onto CurQd.ZFStore, and the resulting data set
                // replaces any earlier one on CurQd.
                this.CurQd.adapterDataSet = MapZjData.SetTablesDataSource(this.CurQd.ZFStore, list.ToArray());
            });
            t.RunSynchronously();
        }

        #endregion
        #region 控件事件
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 组价分析界面节点赋值
        /// </summary>
        private void OnGetNodeValue(object sender, GetNodeValueEventArgs e)
        {
            // Builds a path from the root down to the node by walking up and prepending each
            // ancestor's number. Example: root "01", child "02", node "03" give "03-", then
            // "02-03-", then "01-02-03-", always ending in "-".
            if (e == null || e.Node == null) return;
            string path = "";
            TreeListNode NdNow = e.Node;
            while (NdNow != null)
            {
                path = TreeListBuilding.GetNodeBH_New(NdNow) + "-" + path;
                NdNow = NdNow.ParentNode;
            }
            e.Path = path;
        }
        /// <summary>
        /// 查询条件界面节点赋值
        /// </summary>
        private void OnGetNodeValue1(object sender, GetNodeValueEventArgs e)
        {
            // Same path walk, but each part is the node's "_XMBH_" value; a null value adds only
            // the separator.
            if (e == null || e.Node == null) return;
            string path = "";
            TreeListNode NdNow = e.Node;
            while (NdNow != null)
            {
                path = NdNow.GetValue("_XMBH_") + "-" + path;
                NdNow = NdNow.ParentNode;
            }
            e.Path = path;
        }
        /// <summary>
        /// 刷新组价查询(非匹配)
        /// </summary>
        private void ExecFindToData()
        {
            // The query runs on a pool thread so the form stays responsive; only the control
            // updates go back to the UI thread through Invoke.
            Task t = new Task(() =>
            {
                bool result = FindUserTags();
                // Taken only when FindUserTags returns false: the refresh task is restarted and
                // the load is retried by recursion.
                if (!result)
                {
                    TaskUtilty.RestartRefreshTask();
                    ExecFindToData();
                }
                else
                {
                    // A fresh load replaces _qdxModels and resets every model's selection and key,
                    // as InitTags does.
                    _qdxModels = ZjFunction.GetZjdgk(zjQueryParams);
                    foreach (var item in _qdxModels)
                    {
                        item.IsSelected = false;
                        item.QdItem_Key = Convert.ToString(Guid.NewGuid());
                    }

                    // Invoke blocks the background task until the UI thread has rebound
                    // tlZjQdInfo, built the tree and cleared all checks.
                    this.Invoke(new Action(() =>
                    {
                        // The tree shows each model's CXK rather than the model itself.
                        this.tlZjQdInfo.DataSource = _qdxModels.Select((q) => q.CXK).AsEnumerable();
                        this.tlZjQdInfo.BuildTree();
                        tlZjQdInfo.UnCheckAll();
                    }));

                }
            });


            t.Start();

        }
        /// <summary>
        /// 页面打开时执行
        /// </summary>
        private void XmCompositionFrm_Shown(object sender, EventArgs e)
        {
            // Shown fires when the form is first displayed, so the first list comes from this
            // load, using the parameters Init prepared.
            ExecFindToData();
        }
        /// <summary>
        /// 窗体隐藏执行
        /// </summary>
        private void XmCompositionFrm_VisibleChanged(object sender, EventArgs e)
        {
            // Acts only on hiding: the first visible ResultTL in panel2 loses its focused node and
            // data, and DoEvents processes the messages these changes queue before the handler
            // returns.
            if (this.Visible == false)
            {
                foreach (Control c in this.ResultUCTLPanel.Controls)
                {
                    if (c.Visible == true && c is ResultTL)
                    {
                        var tl = c as ResultTL;
                        tl.FocusedNode = null;
                        tl.DataSource = null;
                        break;
                    }

                }
                Application.DoEvents();
            }
        }
        /// <summary>
        /// 匹配组价
        /// </summary>
        private void btnMatchRule_Click(object sender, EventArgs e)
        {
            // Name matching is switched on only when the search text is non-empty; the range is
            // read here because changing the combo box alone does nothing. Tags are applied inside
            // ExecFindToData.
            zjQueryParams.MC = txtSearch.Text;
            zjQueryParams.MatchMC = !string.IsNullOrEmpty(txtSearch.Text);
            zjQueryParams.调用范围 = cbApplyRange.Text;
            ExecFindToData();
        }
        /// <summary>
        /// 与适用类型改变值改变执行
        /// </summary>
        private void cbApplyRange_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 组价分析界面焦点节点改变时执行
        /// </summary>
        private void tlZjQdInfo_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // Returns when the focus is cleared and while InvokeActionExcute.IsInEditMode reports
            // the active control as editing, so editing a cell does not start a calculation.
            if (e.Node == null)
            {
                return;
            }
            if (InvokeActionExcute.IsInEditMode(this.ActiveControl))
            {
                return;
            }
            // This is null when the node's "_VM_" value is not a QdxModelPlus.
            var nodeData = e.Node.GetValue("_VM_") as QdxModelPlus;

            // Run synchronously, so the check boxes are read and the result is shown before the
            // handler returns.
            var _task = new Task(() =>
            {
                var isHs = this.chkHs.Checked;
                var isSl = this.chkSl.Checked;
                switch (this.GetCurWorkspaceDockKind())
                {
                    // Pane A: calculate, show panel2, then bind its ResultTL to the new data set.
                    case DocumentWorkspace.DockWorkspaceKind.WorkspaceA:

                        this.DoZj(nodeData, InvokeDataActionKind.FromDataGrid, isHs, isSl);
                        this.OpenAssociatedWorkspace(WorkspaceKind.WorkspaceB);
                        this.RefreshWorkspace(WorkspaceKind.WorkspaceB, null, InvokeDataActionKind.FromDataGrid);
                        break;
                    // Pane B: OpenAssociatedWorkspace and RefreshWorkspace act only for
                    // WorkspaceB, so here only the calculation takes effect.
                    case DocumentWorkspace.DockWorkspaceKind.WorkspaceB:

                        this.DoZj(nodeData, InvokeDataActionKind.FromDataGrid, isHs, isSl);
                        this.OpenAssociatedWorkspace(WorkspaceKind.WorkspaceA);
                        this.RefreshWorkspace(WorkspaceKind.WorkspaceA, null, InvokeDataActionKind.FromDataGrid);
                        break;
                    default:
                        break;
                }
            });
            _task.RunSynchronously();

        }
        /// <summary>
        /// 子目双击执行
        /// </summary>
        private void tlZjFaInfos_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Focus returns to tlZjQdInfo before anything else.
            this.SwithWorkspace(WorkspaceKind.WorkspaceA);
            var item = this.tlZjFaInfos.FocusedNode;
            if (item != null)
            {
                // The node's RootQDComponents value is read as text; blank text ends the handler.
                var DEEPLOOP_FORMAT_TreeNoteID = Convert.ToString(this.tlZjFaInfos.FindNodeByKeyID(item.Id).GetValue("RootQDComponents"));
                if (!string.IsNullOrWhiteSpace(DEEPLOOP_FORMAT_TreeNoteID))
                {
                    // Keeps each child of CurQd whose DEEPLOOP_FORMAT_TreeNoteID occurs inside
                    // that text and joins their numbers with "-" in list order. Example: text
                    // "T1,T2" with children T1 (number 010) and T2 (number 020) gives "010-020"; a
                    // child with an empty ID matches any text.
                    var d = this.CurQd.XMGL_XMZXMs.Where(p => DEEPLOOP_FORMAT_TreeNoteID.IndexOf(p.DEEPLOOP_FORMAT_TreeNoteID) != -1).Select(p => p.DEEPLOOP_FORMAT_XMBH).ToList();
                    string DEEPLOOP_FORMAT_XMBH = string.Join("-", d);
                    var isHs = this.chkHs.Checked;
                    var isSl = this.chkSl.Checked;
                    //从数据源中找到具体的对象，否则导入的对象达不到想要的效果
                    var j = _qdxModels.Where((x) => { return x.CXK.DEEPLOOP_FORMAT_XMBH == DEEPLOOP_FORMAT_XMBH; }).FirstOrDefault();
                    // Only the first scheme whose CXK number equals the joined string is used;
                    // with no match nothing is calculated.
                    if (j != null)
                    {
                        // Schemes with a null XMMC are skipped.
                        if (j.XMMC != null)

                        {
                            QdxModel q = ReflectionHelper.Conver2QdxModelByCxk(j);
                            // Only the calculation runs here; unlike the focus handler, no
                            // workspace is opened or refreshed.
                            this.DoZj(q, InvokeDataActionKind.FromDataGrid, isHs, isSl);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 清除查询规则
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {

            // Resets only the text and range controls; zjQueryParams and the tag selection keep
            // their values until the next search reads the controls again.
            txtSearch.Text = string.Empty;
            cbApplyRange.SelectedIndex = 0;
        }

        private void popupContainerEdit1_Properties_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Before the popup opens, each item is checked exactly when it is in _selectedTags, so
            // checks left by a cancelled popup are discarded.
            for (int i = 0; i < cblTags.Items.Count; i++)
            {
                if (cblTags.Items[i] is CheckedListBoxItem)
                {
                    var cw = cblTags.Items[i] as CheckedListBoxItem;
                    if (_selectedTags != null && _selectedTags.Contains((string)cw.Value))
                    {
                        cw.CheckState = CheckState.Checked;
                    }
                    else
                    {
                        cw.CheckState = CheckState.Unchecked;
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Rebuilt from the listed items only, so tags hidden by the current filter text drop
            // out of the selection.
            _selectedTags = new List<string>();
            foreach (CheckedListBoxItem x in cblTags.Items)
            {
                if (x.CheckState == CheckState.Checked)
                {
                    _selectedTags.Add((string)x.Value);
                }
            }
            // With nothing checked, the popup closes and its text keeps its old value, while the
            // empty selection means no tag filter at the next search.
            if (_selectedTags.Count == 0)
            {
                popupContainerEdit1.ClosePopup();
                return;
            }
            // Up to five names are shown; the selection takes effect at the next search, not here.
            popupContainerEdit1.Text = string.Join(",", _selectedTags.Take(5));
            popupContainerEdit1.ClosePopup();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching _selectedTags.
            popupContainerEdit1.ClosePopup();
        }

        private void txtTagFilter_TextChanged(object sender, EventArgs e)
        {
            // Each change of the filter text rebuilds the tag list.
            FilterTags(txtTagFilter.Text);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only when called from Dispose, then lets the base
            // class finish.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
