/*
 * Lets the user pick rations from the custom ration library. A catalogue tree sits on the left,
 * built from a per-library cached list of TreeNodeData, and a tree list on the right shows either
 * a cached detail table or the data filtered by the RationNavigationManager held in _operate. The
 * constructor lays out the controls and wires events; Init must then run, because RefreshData and
 * the other list operations read _operate, which only Init creates. Selecting a catalogue node
 * loads its children's rations, and the work-content box follows the selected tree node or focused
 * row. Double-clicking a row hands it back through RationData and ActiveDeClick, while
 * InvokeDataAction(InovkeDataParams) runs a chain of view-form commands and closes the form with
 * OK when it gets through.
 */
using App.Cache;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.定额勘误;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.WorkSpace.WorkSpaceAction;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RaldaZa.QD2013.BaseNavigation
{
    public partial class SelectRationFrm : BaseNavigationViewFrom, IRationNavigation
    {

       int FontSize = 12;
        /// <summary>
        /// Catalogue class table, read together with the detail table; after that the tree is built
        /// from _treeList, and this table is only cleared while nodes are created.
        /// </summary>
        private DataTable _dtClass;
        //子节点集合datatable
        private DataTable _dtDeTail;
        //云端树节点集合
        private List<TreeNodeData> _treeList;
        //缓存指标树的汉字字典，key为专业名称，value为根节点的MyTv
        private Dictionary<string, TreeNode> _treeNameDict = new Dictionary<string, TreeNode>();
        //缓存指标树的汉字字典，key为专业序号（大写），value为根节点的MyTv
        private Dictionary<int, TreeNode> _treeIdDict = new Dictionary<int, TreeNode>();


        /// <summary>
        /// Created by Init and dropped by ReleaseModuleResource. RefreshData, the selection reads
        /// and the invoke steps all go through it, so they need Init to have run.
        /// </summary>
        private RaldaZa.QD2013.DataProcess.RationNavigationManager _operate;
        private string _specialtyName;

        private bool _inited = false;
        /// <summary>
        /// Backing field of RationData; GetNormalizationStr reads its GclxMatch, so special-rate
        /// parsing needs a RationData to be set.
        /// </summary>
        private RationData _tempRationData;

        private bool _canFind;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView tvClass;
        private InvokeDataActionKindPanle pnlAddKind;
        private System.Windows.Forms.TextBox txtSearch;
        private DevExpress.XtraEditors.ComboBoxEdit cmbSelectRationX;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.TabControl TabDe;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private DevExpress.XtraTreeList.TreeList tlRation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit riMc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riNum;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TextBox tbWorkContent;
        private System.Windows.Forms.Label lbWorkContent;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox ckbXmtzHs;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;

        /// <summary>
        /// Also serves as the key into _treeNameDict when a catalogue node's rations are shown, and
        /// as the first bracket of the text ReturnData builds.
        /// </summary>
        public string SpecialtyName
        {
            get
            {
                return this._specialtyName;
            }
            set
            {
                this._specialtyName = value;
            }
        }


       /// <summary>
       /// Nothing in the class sets the flag back, so once this is called SetContent keeps the
       /// work-content box empty.
       /// </summary>
       public void SetNotShowGznr()
        {
            this._notShowGznr = true;
        }


        /// <summary>
        /// Hides the work-content half of the lower splitter and stops the user dragging it back.
        /// </summary>
        public void HideContent()
        {
            this.splitContainer2.Panel2Collapsed = true;
            this.splitContainer2.IsSplitterFixed = true;
        }
        public SelectRationFrm()
        {
            this.InitializeComponent();

            // The left tree gets a quarter of the client width: the designer's 800-pixel width
            // gives a splitter distance of 200.
            this.splitContainer1.SplitterDistance = this.ClientSize.Width / 4;

            //取消单元格的背景显示颜色，（在LC中，有时候透过单元格颜色看到下面其它颜色，显示不正确）
            this.tlRation.OptionsView.EnableAppearanceEvenRow = false;
            this.tlRation.OptionsView.EnableAppearanceOddRow = false;


            // The tree side takes the small font only when the configured font-size setting equals
            // that literal; any other value gets the normal one.
            if (CommonConfigInfo.DefaultConfig().FontSize == "较小")
            {
                this.splitContainer1.Panel1.Font = AppFonts.SmallFont9;
            }
            else
            {
                this.splitContainer1.Panel1.Font = AppFonts.NormalFont9;
            }

            // The tab titles are set first. The kind panel's change handler just below copies its
            // Kind into ConfigInfoPack.InvokeDataActionKind, which
            // InvokeDataAction(InovkeDataParams) reads when it starts.
            this.InitPagerBox();

            //注里面用匿名方法，好处减少类的内部细节嵌套。但是对于代码维护性不是好事。
            this.pnlAddKind.OnCheckChanged +=
                (s, e) => { this.ConfigInfoPack.InvokeDataActionKind = this.pnlAddKind.Kind; };
            this.splitContainer2.Panel2.Resize += (s, e) => { this.tlRation.IndicatorWidth = this.tlRation.Width; };
            this.tlRation.MouseDown += this.MouseEventHandler;
            this.tlRation.MouseDoubleClick += this.MouseEventHandler;
            this.tlRation.MouseMove += this.MouseEventHandler;
            this.tlRation.MouseClick += this.MouseEventHandler;
            this.tlRation.MouseUp += this.MouseEventHandler;
            this.tlRation.FocusedNodeChanged += this.tlRation_FocusedNodeChanged;

            // Docking is laid out from the back of the z-order to the front, so keeping the
            // fill-docked text box at the front makes it dock after the top-docked label and fill
            // only the space below it.
            this.tbWorkContent.BringToFront();
        }


        /// <summary>
        /// Order matters here. InitCustomRation fills the shared tree cache, ReleaseModuleResource
        /// drops any manager and list source left from an earlier call, a fresh manager is made for
        /// this form, the search box is sized from PrecisionWidth, and the catalogue tree is
        /// rebuilt. GengergalClassData calls InitCustomRation again, which by then finds the cache
        /// filled unless the first build failed.
        /// </summary>
        public override void Init()
        {
            this.InitCustomRation();

            this.ReleaseModuleResource();
            this._operate = new RationNavigationManager(this);
            // Integer arithmetic: PrecisionWidth 80 gives a width of 160 and an x of 60, and
            // PrecisionWidth 70 gives 140 and 52, with the fraction dropped.
            this.txtSearch.Width = this.ConfigInfoPack.PrecisionWidth * 32 / 16;
            this.txtSearch.Location = new Point(this.ConfigInfoPack.PrecisionWidth * 12 / 16, 0);
            this.GengergalClassData();
            this._inited = true;
        }

        /// <summary>
        /// Dictionary.Add throws on a key already present, so both lookups are emptied before each
        /// rebuild.
        /// </summary>
        private void UnInit()
        {
            this._treeIdDict.Clear();
            this._treeNameDict.Clear();
        }
        /// <summary>
        /// Builds the catalogue tree once per cache key: entries are grouped by parent id, and each
        /// entry's Sec receives its children sorted by Sort. On a cache hit a window without a tree takes
        /// the cached one.
        /// </summary>
        public void InitCustomRation()
        {
            // There is one cache entry per library path; with no library loaded CurHsdkPath is
            // empty and the key is just the suffix.
            string dataCatalogTreeCacheKey = this.CurHsdkPath + "CustomRation";
            if (CacheHelper.GetCache(dataCatalogTreeCacheKey) == null)
            {
                try
                {
                    // Groups every entry under its Parentid so that children can be found by their
                    // parent's Id.
                    Dictionary<int, List<TreeNodeData>> treeIdDict = new Dictionary<int, List<TreeNodeData>>();
                    this._dtClass = new RationNavigationReader().GetCustomRationClass(out this._dtDeTail);

                    this._treeList = MyTreeView.ConvertDataTableToTreeXh(this._dtClass, this._dtDeTail);

                    foreach (TreeNodeData tnd in this._treeList)
                    {
                        List<TreeNodeData> tnds;
                        if (!treeIdDict.TryGetValue(tnd.Parentid, out tnds))
                        {
                            tnds = new List<TreeNodeData>();

                            treeIdDict.Add(tnd.Parentid, tnds);
                        }

                        tnds.Add(tnd);
                    }

                    // Entries with no children get nothing added; each child list is sorted
                    // ascending by Sort before it is appended to the parent's Sec.
                    foreach (TreeNodeData tnd in this._treeList)
                    {
                        List<TreeNodeData> tnds;
                        if (treeIdDict.TryGetValue(tnd.Id, out tnds))
                        {
                            tnds.Sort(delegate(TreeNodeData t1, TreeNodeData t2) { return t1.Sort.CompareTo(t2.Sort); });
                            foreach (TreeNodeData tnd1 in tnds)
                            {
                                tnd.Sec.Add(tnd1);
                            }
                        }
                    }



                    // Only a complete build is cached; an exception skips this line, so the next
                    // call builds again.
                    CacheHelper.SetCache(dataCatalogTreeCacheKey, this._treeList, 1, 30, 1, 1);
                }
                catch (Exception ex)
                {

                    ExcuteResult.Instance.PromptException("加载数据目录树异常:" + ex.Message, ex);
                }
            }
            else if (this._treeList == null)
            {
                // Another window built the tree for this path: this one takes it from the cache.
                this._treeList = (List<TreeNodeData>)CacheHelper.GetCache(dataCatalogTreeCacheKey);
                // GengergalClassData and GengeralClass call _dtClass.Clear(), so a window that
                // reuses the cached tree still needs a table, even an empty one.
                this._dtClass = new DataTable();
            }

        }

        /// <summary>
        /// Rebuilds the catalogue tree from scratch: the old nodes and lookups are cleared, the
        /// tree list is made sure of, and then the root is added and walked.
        /// </summary>
        private void GengergalClassData()
        {
            this.tvClass.Nodes.Clear();
            this.UnInit();
            this.InitCustomRation();


            // The root is the first entry with Parentid 0; First throws InvalidOperationException
            // when there is none.
            TreeNode tn = MyTreeView.NewNode(this._treeList.First(t => t.Parentid == 0));
            this._dtClass.Clear();
            this._treeNameDict.Add(tn.Name, tn);
            this._treeIdDict.Add(tn.Level, tn);
            this.tvClass.Nodes.Add(tn);
            //递归遍历创建树目录节点
            this.GengeralClass(tn.Nodes);

        }
        /// <summary>
        /// Walks the nodes depth first. A node whose Tag is still TreeNodeData gets a node built
        /// from that data added under it, registered in both lookups and walked in turn; nodes
        /// already marked ReturnAllKey by FillDetail are passed over.
        /// </summary>
        private void GengeralClass(TreeNodeCollection nds)
        {

            //数据目录
            foreach (TreeNode t in nds)
            {
                if (ReferenceEquals(t.Tag, ExcelCenterKey.ReturnAllKey))
                {
                    continue;
                }

                //加载数据目录结点的时候，直接非匿名方法创建本地缓存
                TreeNodeData tnd = (TreeNodeData)t.Tag;



                TreeNode tn = MyTreeView.NewNode(tnd);
                this._dtClass.Clear();
                this._treeNameDict.Add(tn.Name, tn);
                this._treeIdDict.Add(tn.Level, tn);
                t.Nodes.Add(tn);

                this.GengeralClass(tn.Nodes);

            }

        }

        /// <summary>
        /// Marks the node as loaded by swapping its Tag for ReturnAllKey, and the assertion checks
        /// that this was not done before. Only nodes of type CustomListRation then load their
        /// rations; the others are just marked.
        /// </summary>
        private void FillDetail(TreeNode tn)
        {

            Debug.AssertError(!ReferenceEquals(tn.Tag, ExcelCenterKey.ReturnAllKey), "错误");


            TreeNodeData tnd = (TreeNodeData)tn.Tag;
            tn.Tag = ExcelCenterKey.ReturnAllKey;

            if (tnd.RationType == RationData.CustomListRation)
            {

                this.FillDetailWithCustomRationData(tn);
                return;
            }

        }



        private void FillDetailWithCustomRationData(TreeNode tn)
        {
            // The node's Name is the ration key, and the cached table for it is stored under the
            // library name plus that key.
            string debh = tn.Name;
            string treeDeKey = this.CurHsdkName + debh;
            DataTable dt = (DataTable)CacheHelper.GetCache(treeDeKey);
            var operate = this._operate;
            // On a cache miss the manager is asked for the details and dt is read from _dtDeTail
            // afterwards; a table loaded this way is not put into the cache here.
            if (dt == null)
            {

                this._dtDeTail = null;
                operate.GetDetailsByRaId(debh);
                dt = this._dtDeTail;

            }
            // The indexer throws KeyNotFoundException when SpecialtyName is not a root name in
            // _treeNameDict, and a null dt leaves the list as it was.
            this.AddSpecialty(tn, this._treeNameDict[this.SpecialtyName]);
            this.ChangeSpecialtyRation(dt, tn);

        }

        /// <summary>
        /// Leaf nodes load nothing; for a parent node, the first child is loaded ahead of the loop
        /// over all the children.
        /// </summary>
        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Nodes.Count <= 0)
            {
                return;
            }

            this.FillDetail(node.Nodes[0]);

            foreach (TreeNode tn in node.Nodes)
            {
                this.FillDetail(tn);
            }

        }




        private void tvClass_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            TreeNodeData tnd = (TreeNodeData)e.Node.Tag;
                       

            // A multiline TextBox starts a new line only at a carriage return followed by a line
            // feed, so each lone carriage return gets a line feed added after it.
            this.SetContent(tnd.Gznr.Replace("\r", "\r\n"));
        }



        private void tvClass_Leave(object sender, EventArgs e)
        {
            // Clearing the selection when focus leaves lets a later click on the same node raise
            // BeforeSelect and AfterSelect again.
            this.tvClass.SelectedNode = null;
        }


        /// <summary>
        /// Only parent rows not flagged CustomRation get a number, their display index plus one
        /// drawn in blue, so the first shown row reads 1; leaf rows and custom rows keep the
        /// default indicator.
        /// </summary>
        private void tlRation_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {

            TreeListNode node = (TreeListNode)e.Node;
            if (!node.HasChildren)
            {
                return;
            }

            if (((DataRow)node.TreeList.GetDataRecordByNode(node)).GetValue<bool>("CustomRation"))
            {
                return;
            }
            else
            {
                int num = node.TreeList.GetDisplayIndex(node) + 1;
                e.Info.DisplayText = num.ToString();
                e.Info.Appearance.ForeColor = Color.Blue;

            }
        }


        /// <summary>
        /// Runs the Back command of the SelectCustomRation view form with the selected rows. A
        /// cancel leaves the list untouched, and anything else reloads it.
        /// </summary>
        private void InvokeDataAction()
        {
            using (var vf = this.ConfigInfoPack.CreateViewForm(HostedDataProcessor.SelectCustomRation, ExecuteScene.Unknow))
            {
                var e = vf.ExecuteCommand("Back", children => this._operate.GetSelectedRows(children));
                if (e.CommandResult == CommandResult.Cancel)
                {
                    return;
                }

                this.RefreshData();
            }
        }



        /// <summary>
        /// The steps run in this order: host the selected process, notify, update SetNdColumn and
        /// hand on the parsed row, confirm with Select, run InvokeHostDataProcessInner, return with
        /// Back, then reload or call ReturnCustomData and close the form with OK. A cancel or an
        /// exception stops the chain where it is.
        /// </summary>
        public void InvokeDataAction(InovkeDataParams inovkeDataParams)
        {
            var filter = this._operate.GetSelectedRows();
            // The kind is read once here, before any of the handlers below run.
            var kind = this.ConfigInfoPack.InvokeDataActionKind;
            // An empty selection stops before the try block, so none of the closing messages in
            // finally are shown.
            if (filter.Length <= 0)
            {
                ExcuteResult.Instance.PromptMessage("没有选中数据。");
                return;
            }

            bool actionOk = false;
            int operateCount = -1;
            try
            {
                this.ConfigInfoPack.SetHostedDataProcess(inovkeDataParams.SelectHd,
                    () =>
                    {
                        this.ConfigInfoPack.RefreshDataCatalogInfo(new RationData { rationData = "CustomRation" });
                    });

                if (inovkeDataParams.EventHandler != null)
                {
                    inovkeDataParams.EventHandler(this, new EventArgs());
                }

                if (inovkeDataParams.SetNdColumn != null)
                {
                    inovkeDataParams.SetNdColumn.Update(this._operate.CustomListRationRow[ExcelCenterKey.SystemNd].ToString(), kind);
                }

                if (inovkeDataParams.SetResultHandle != null)
                {
                    inovkeDataParams.SetResultHandle(this._operate.CustomListRationRow.ToParser().ParserDict());
                }

                using (var vf = this.ConfigInfoPack.CreateViewForm(inovkeDataParams.ExInvokeData, ExecuteScene.Unknow))
                {
                    var e = vf.ExecuteCommand("Select", children => this._operate.GetSelectedRows(children));
                    if (e.CommandResult == CommandResult.Cancel)
                    {
                        return;
                    }
                }

                // From here on the count is known; actionOk only records that the command returned
                // without throwing.
                operateCount = this.ConfigInfoPack.AppDocFormManager.ExecuteCommand("InvokeHostDataProcessInner");

                actionOk = true;

                // Zero rows gives the no-data message here, and because the count is not negative
                // the finally block still reports a total of 0.
                if (operateCount == 0)
                {
                    ExcuteResult.Instance.PromptMessage("没有操作任何数据。");
                    return;
                }

                using (var svf = this.ConfigInfoPack.CreateViewForm(inovkeDataParams.ReturnHd, ExecuteScene.Unknow))
                {
                    var e2 = svf.ExecuteCommand("Back", children => this._operate.GetSelectedRows(children));
                    if (e2.CommandResult == CommandResult.Cancel)
                    {
                        return;
                    }
                }

                if (inovkeDataParams.ReturnCustomData != null)
                {
                    inovkeDataParams.ReturnCustomData();
                }
                else
                {
                    this.RefreshData();
                }

                // On a form shown with ShowDialog, setting DialogResult closes it.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ExcuteResult.Instance.PromptException(ex.Message, ex);
                return;
            }
            finally
            {
                // For example, a count of 5 reports a total of 5 together with OperaName. A cancel
                // or exception before the command leaves the count at -1 and actionOk false, which
                // gives the no-data-returned message instead.
                if (operateCount >= 0)
                {
                    ExcuteResult.Instance.PromptMessage(string.Format("共计" + inovkeDataParams.OperaName + "了【{0}】条数据。",
                        operateCount));
                }
                else if (!actionOk)
                {
                    ExcuteResult.Instance.PromptMessage("没有" + inovkeDataParams.OperaName + "数据返回。");
                }
            }
        }


        private void tlRation_DoubleClick(object sender, EventArgs e)
        {
            this.ReturnData();


        }

        private void tlRation_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
            e.Info.InnerElements.Clear();
        }


        /// <summary>
        /// Hands back the selected row as RationData. A cancel of the PokeData Back command leaves
        /// everything as it was; otherwise the text is composed, the selected ration is poked into
        /// RationData, ActiveDeClick is raised and the form closes with OK.
        /// </summary>
        private void ReturnData()
        {

            using (var vf = this.ConfigInfoPack.CreateViewForm(WaitDataGetProcessor.PokeData, ExecuteScene.Unknow))
            {
                if (vf.ExecuteCommand("Back", children => this._operate.GetSelectedRow()).CommandResult == CommandResult.Cancel)
                    return;
            }

            this.RationData = this.RationData ?? new RationData();
            // For example, SpecialtyName "A", code "1-1", name "Pile" and unit "m3" give
            // "[A][1-1]Pilem3", with nothing between name and unit.
            this.RationData.txtRationData = string.Format("[{0}][{1}]{2}{3}",
                    this.SpecialtyName,
                    this._operate.SelectRationRow[DataFieldConst.RaId],
                    this._operate.SelectRationRow[ExcelCenterKey.Mc],
                    this._operate.SelectRationRow[ExcelCenterKey.UnitOfMeasurement]
                );

            this.RationData.PokeData(this._operate.SelectedRation);
            this.ActiveDeClick?.Invoke(this, new DeActiveEventArgs(this.RationData));

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Only closes the form with OK after the PokeData Back command goes through; unlike
        /// ReturnData it neither fills RationData nor raises ActiveDeClick.
        /// </summary>
        private void ReturnCustomData()
        {
            using (var vf = this.ConfigInfoPack.CreateViewForm(WaitDataGetProcessor.PokeData, ExecuteScene.Unknow))
            {
                if (vf.ExecuteCommand("Back", children => this._operate.GetSelectedRow()).CommandResult == CommandResult.Cancel)
                    return;

                this.DialogResult = DialogResult.OK;
            }
        }


        /// <summary>
        /// Set by ReturnData and cleared by ClearValueAndText.
        /// </summary>
        public RationData RationData
        {
            get
            {
                return this._tempRationData;
            }
            set
            {
                this._tempRationData = value;
            }
        }

        private void MouseEventHandler(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                return;
            }
        }

        public bool InvokeDataActionKindVisible
        {
            get
            {
                return this.pnlAddKind.Visible;
            }
            set
            {
                this.pnlAddKind.Visible = value;
            }
        }

        public void SetFontSize(int size)
        {
            this.FontSize = size;
        }

        public bool LocationRation(string bh)
        {


            return this._operate.GetRationRow(bh) != null;
        }


        /// <summary>
        /// Looks only at the given collection, not at children. The first node whose text equals bh
        /// is selected and the tree focused; with no match nothing changes.
        /// </summary>
        public void FindNode(string bh, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNodeData tnd = (TreeNodeData)node.Tag;
                if (node.GetNodeText() == bh)
                {
                    this.tvClass.SelectedNode = node;
                    this.tvClass.Focus();
                    return;
                }


            }

        }


        /// <summary>
        /// Searches the whole tree depth first and does not stop at a match. Each match is selected
        /// in turn, so the last one in traversal order stays selected, and the children of a
        /// matching node are not searched. Returns whether any node matched.
        /// </summary>
        public bool SelectNodeByName(string catalogName)
        {

            bool ret = false;

            Action<TreeNodeCollection> loop = null;

            loop = delegate(TreeNodeCollection nodes)
            {
                foreach (TreeNode node in nodes)
                {

                    TreeNodeData tnd = (TreeNodeData)node.Tag;
                    if (node.GetNodeText() == catalogName)
                    {
                        this.tvClass.SelectedNode = node;
                        this.tvClass.Focus();
                        ret = true;
                        continue;
                    }

                    if (node.Nodes.Count <= 0)
                    {
                        continue;
                    }

                    loop(node.Nodes);
                }
            };


            loop(this.tvClass.Nodes);



            return ret;
        }



        /// <summary>
        /// Only selectedItem is used, and the result is true whether or not a row got the focus.
        /// </summary>
        public bool SelectNodeByIdOrName(XmItem selectedItem, string catalogId, string catalogName)
        {
            this.SetTlRationFocusedNode(selectedItem);

            return true;
        }

        private void SetTlRationFocusedNode(XmItem selectedItem)
        {
            this._canFind = true;

            // Brackets of both widths are trimmed from the ends only: "(1-1)" and "（1-1）" both
            // become "1-1", while "1-(2)" becomes "1-(2".
            string trimedRaId = selectedItem.GetRaId().Trim(new[] { '(', ')', '（', '）' });
            // Only top-level rows are compared; the first match gets the focus, and with none the
            // focus stays where it was.
            for (int i = 0; i < this.tlRation.Nodes.Count; i++)
            {
                string curRaId = this.tlRation.Nodes[i].GetValue(ExcelCenterKey.Bh).ToString().Trim(new[] { '(', ')', '（', '）' });
                if (curRaId == trimedRaId)
                {
                    this.tlRation.FocusedNode = this.tlRation.Nodes[i];
                    return;
                }
            }
        }

        /// <summary>
        /// 获取定额标题里的特殊系数值
        /// </summary>
        /// <param name="clearStr"></param>
        /// <returns>系数值</returns>
        private double GetSpecialRate(string clearStr, string mc)
        {
            // Three pattern pairs are tried in turn, and a later pair only runs while the result
            // is still below ExcelCenterKey.TolfloatValue. If every stage stays below it, the
            // third stage's value is returned as it is.
            var match = Regex.Match(clearStr,
                 @"(\s*换\s*[\-\s\r\n\(/（][*△×扩数]*\s*[一二三四五六七八九十]+\s*类\s*[^\-\)]*[\-\s\r\n\)/]换\s*)");
            var match1 = Regex.Match(clearStr, @"(\s*换\s*\(\s*([^\(\)]*)[\)/]\[[\/\(]*\s*换\s*(\s*))");
            double num = this.GetSingleSpecialRate(match, match1, clearStr, mc, "[一二三四五六七八九十]类");

            if (num < ExcelCenterKey.TolfloatValue)
            {
                //一种是工作内容里带 （墩）系数38
                match = Regex.Match(clearStr, @"(\s*换[\-\s\r\n\(/（](\s*[\*\×\△\-\#】\,a-z，A-Z])*\s*\([^\)]*[\)]*[\-\s\r\n\)/）]\s*换\s*)");
                match1 = Regex.Match(clearStr, @"(\s*换\s*\(\s*([^\(\)]*)[\)/]\[[\/\(]*\s*换\s*(\s*))");
                num = this.GetSingleSpecialRate(match, match1, clearStr, mc, "特换");
            }

            if (num < ExcelCenterKey.TolfloatValue)
            {
                //另一种是工作内容里不带 （墩）系数61
                match = Regex.Match(clearStr, @"(\s*换[-\(（](\s*[\*×△\-#】])*\s*[\*×△\)/）]\s*换\s*)");

                //换[Φ60内]，->带 ，无需增加判断长度，排除正则保障安全
                match1 = Regex.Match(clearStr,
                    @"(\s*换\s*[\(\)\-\-」,\。（]([^\(\)）]+？[-\-]）])+[\)/\（\-\-\:]\s*\[?|[;；：]换\s*)");
                num = this.GetSingleSpecialRate(match, match1, clearStr, mc, "特换");
            }

            return num;
        }

        /// <summary>
        /// Returns -2 when the first match failed, or, for type 特换, when the second one matched
        /// nothing. Otherwise the lengths of the two matches are cut from the ends, measured on
        /// clearStr but taken from mc. A clearStr of 20 characters with matches of 6 and 4 gives
        /// mc.Substring(7, 9), so mc must be at least 16 characters long or Substring throws.
        /// </summary>
        private double GetSingleSpecialRate(Match match, Match match1, string clearStr, string mc, string type)
        {
            double num = -2;
            if (!match.Success)
            {
                return num;
            }


            int len = match.Value.Length;
            int len1 = match1.Value.Length;
            if (type == "特换" && len1 == 0)
            {
                return num;
            }

            var specialStr = mc.Substring(len + 1, clearStr.Length - len - len1 - 1);
            return GetNormalizationStr(specialStr).ToParser().ParserDouble();
        }

        /// <summary>
        /// With IndexMenuBn equal to "1" the text is returned unchanged. Otherwise each character
        /// that is a key of the dictionary built from RationData.GclxMatch is swapped for its
        /// value, so only one-character keys can ever match. Then every pair of ReplaceBjdh40 is
        /// replaced throughout the whole string.
        /// </summary>
        private string GetNormalizationStr(string tz)
        {
            if (QdGlobalInfo.IndexMenuBn == "1")
            {
                return tz;
            }

            var dict = this.GetReplaceDict(ExcelCenterKey.ReplaceBase34.Keys, this._tempRationData.GclxMatch);

            var sb = new StringBuilder(tz.Length);
            for (int i = 0; i < tz.Length; i++)
            {
                var key = tz[i].ToString();
                string oi;
                if (dict.TryGetValue(key, out oi))
                {
                    sb.Append(oi);
                    continue;
                }

                sb.Append(key);
            }

            foreach (var kv in ExcelCenterKey.ReplaceBjdh40)
            {
                sb.Replace(kv.Key, kv.Value);
            }

            return sb.ToString();
        }

        /// <summary>
        /// For each key found in match.Value, reads the text after its first occurrence up to the ]
        /// that closes it, counting nested brackets. Depth starts at 1, a ] lowers it before the
        /// character is kept, and a [ raises it after. The value "K[a[b]c]d" with key "K[" gives
        /// "a[b]c"; a key with no closing ] gets no entry.
        /// </summary>
        private Dictionary<string, string> GetReplaceDict(IEnumerable<string> keys, Match match)
        {
            var dict = new Dictionary<string, string>();
            foreach (var key in keys)
            {
                var nv = match.Value.IndexOf(key);
                if (nv >= 0)
                {
                    var items = match.Value.Substring(nv + key.Length);
                    int num = 1;
                    StringBuilder sb = new StringBuilder();
                    foreach (char c in items)
                    {
                        num = num == -1 ? -1 : (c == ']' ? num - 1 : num);

                        if (num == 0)
                        {
                            var value = sb.ToString().Trim();
                            dict.Add(key, value);
                            break;
                        }

                        sb.Append(c);

                        num = num == -1 ? -1 : (c == '[' ? num + 1 : num);
                    }
                }
            }

            // Entries for a space and a full-width semicolon are dropped, so those characters are
            // never replaced.
            dict.Remove(" ");
            dict.Remove("；");
            return dict;
        }

        /// <summary>
        /// Runs the command from NewDekwSearchCommand on the active document; the chosen index is
        /// not read here.
        /// </summary>
        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            IDekwSearchCommand dekwSearchCommand = QdCommandFactory.NewDekwSearchCommand();
            dekwSearchCommand.Execute(this.ConfigInfoPack.ActiveDocument);

        }

        /// <summary>
        /// Each change of the box text reloads the list; the filter text RefreshData passes comes
        /// from the tree list's SearchInfo, not from this box.
        /// </summary>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {

            this.RefreshData();
        }

        private void txtSearch_Enter(object sender, EventArgs e)
        {
            // Entering clears whatever the box holds, placeholder or typed text, and that change
            // itself reloads the list.
            this.txtSearch.Text = "";
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
            // A blank box gets the placeholder back, and SearchKey maps it to an empty key.
            if (string.IsNullOrEmpty(txtSearch.Text.Trim()))
            {
                this.txtSearch.Text = "请输入查询关键字";
            }
        }


        private void TabDe_SelectedIndexChanged(object sender, EventArgs e)
        {

            this.RefreshData();
        }

        private void tlRation_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // A null focused node is ignored; otherwise the row's Gznr is shown with the same
            // line-break conversion as the tree.
            if (this.tlRation.FocusedNode == null)
            {
                return;
            }

            this.SetContent(this.tlRation.FocusedNode.GetValue("Gznr").ToString().Replace("\r", "\r\n"));
        }

        /// <summary>
        /// Needs _operate, so it can only run after Init.
        /// </summary>
        public void RefreshData()
        {
            this.tlRation.BeginUnboundLoad();

            this.tlRation.DataSource = this._operate.FilterRationData(this.tlRation.SearchInfo.SearchText);

            this.tlRation.EndUnboundLoad();
        }


        /// <summary>
        /// Stops early when the list is empty, when the command finds no items, or when no item of
        /// the active document counts as single-list ration data. Otherwise each top-level row that
        /// parses into one of those items has its quantity, price and total cells rewritten by one
        /// of the three cases below.
        /// </summary>
        public void RefreshDekwDisplay()
        {
            if (this.tlRation.Nodes.Count <= 0)
            {
                return;
            }

            IGczjFindFromRaIdCommand gczjFindFromRaIdCommand = QdCommandFactory.NewGczjFindFromRaIdCommand();
            gczjFindFromRaIdCommand.Execute();
            if (gczjFindFromRaIdCommand.QdItems == null || gczjFindFromRaIdCommand.QdItems.ChildCount <= 0)
            {
                return;
            }

            var list = this.ConfigInfoPack.ActiveDocument.ChildItems.Where(p => p.RationData.GetSingleListRationData().IsSingleListRationData() > 0).ToList();
            if (list == null || list.Count <= 0)
            {
                return;
            }

            this.tlRation.BeginFocusNodeChanged();
            for (int i = 0; i < this.tlRation.Nodes.Count; i++)
            {
                var row = (DataRow)this.tlRation.GetDataRecordByNode(this.tlRation.Nodes[i]);

                var singleItem = row.ToParser().ParserDekwDataRow();
                if (!list.Contains(singleItem))
                {
                    continue;
                }

                // No UseData: the three cells show the not-set marker.
                if (singleItem.UseData == null)
                {
                    this.tlRation.Nodes[i].SetValue(ExcelCenterKey.Gcl, ExcelCenterKey.LsgkjNotSetValue);
                    this.tlRation.Nodes[i].SetValue(ExcelCenterKey.Jg, ExcelCenterKey.LsgkjNotSetValue);
                    this.tlRation.Nodes[i].SetValue(ExcelCenterKey.Jsz, ExcelCenterKey.LsgkjNotSetValue);
                    continue;
                }

                // No DekwPropInfo: the values go straight across, with the quantity going into the
                // Sl column rather than Gcl.
                if (singleItem.UseData.DekwPropInfo == null)
                {
                    this.tlRation.Nodes[i][ExcelCenterKey.Sl] = singleItem.UseData.Sl;
                    this.tlRation.Nodes[i][ExcelCenterKey.Jg] = singleItem.UseData.Jg;
                    this.tlRation.Nodes[i][ExcelCenterKey.Jsz] = singleItem.UseData.Jsz;
                    continue;
                }

                // Otherwise Jg shows the calculation as text, SjGcl 10 and Xzfs 2 giving "10*2",
                // and Jsz takes the item's Jg.
                this.tlRation.Nodes[i].SetValue(ExcelCenterKey.Gcl, singleItem.UseData.Sl);
                this.tlRation.Nodes[i].SetValue(ExcelCenterKey.Jg, singleItem.UseData.DekwPropInfo.SjGcl + "*" +
                                                                   singleItem.UseData.DekwPropInfo.Xzfs);
                this.tlRation.Nodes[i].SetValue(ExcelCenterKey.Jsz, singleItem.UseData.Jg);
            }

            this.tlRation.EndFocusNodeChanged();
        }

        /// <summary>
        /// Styles only the name column. With no active document the appearance is reset and default
        /// drawing is left alone. Otherwise the display info decides: a row that is not fixed keeps
        /// the reset style, a canceled row gets the delete style, and any other fixed row gets the
        /// edit style.
        /// </summary>
        private void tlRation_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column.FieldName != ExcelCenterKey.Mc)
            {
                return;
            }

            string raId = this.GetRationBh(e.Node);
            if (string.IsNullOrEmpty(raId))
            {
                return;
            }

            var curDoc = GetActiveDocument();
            if (curDoc == null)
            {
                ResetRationCellAppearance(e);
                return;
            }

            // A command runs for each name cell that gets this far, on every draw.
            var displayInfo = GetRationDisplayInfo(raId);

            if (_operate.ShowWorkAndContent)
            {
                var row=(DataRow)this.tlRation.GetDataRecordByNode(e.Node);
                // While work content is shown, the node's Gznr value is written back into its data
                // row's field.
                row.SetField("Gznr", e.Node.GetValue("Gznr"));
            }

            if (!e.IsPrinting)
            {
                e.Handled = true;
            }

            ResetRationCellAppearance(e);

            if (displayInfo == null || !displayInfo.IsFixed)
            {
                return;
            }

            if (displayInfo.IsCanceled)
            {
                ApplyCanceledRationCellStyle(e);
            }

            // This returns at once for canceled rows, so those keep the delete style set just
            // before.
            ApplyRationPropertyAdjustmentStyle(e, displayInfo);
        }

        /// <summary>
        /// Returns null when there is no current item or when it is the prototype item.
        /// </summary>
        private static Document GetActiveDocument()
        {
            var cqd = QdCommandFactory.NewGssrCurQdXmInfoCommand();
            cqd.Execute();
            var pp = cqd.CurItem;
            return pp == null || pp.IsEqualsAid(QdGlobalInfo.PrototypeString) ? null : pp;
        }

        private static DekwRationDisplayInfo GetRationDisplayInfo(string debh)
        {
            IDekwGetRationDisplayInfoCommand displayInfoCommand = QdCommandFactory.NewDekwGetRationDisplayInfoCommand();
            displayInfoCommand.SingleListRationRecord = new SingleListRationRecordData();
            // A ration code such as "B1-1" is no number: its record then has Id 0.
            int id;
            int.TryParse(debh, out id);
            displayInfoCommand.SingleListRationRecord.Id = id;
            displayInfoCommand.SingleListRationRecord.RaId = debh;
            displayInfoCommand.Execute();
            // May be null; the cell handler then keeps the reset style.
            return displayInfoCommand.DisplayInfo;
        }

        private string GetRationBh(TreeListNode node)
        {
            return node.GetValue(ExcelCenterKey.Bh).ToParser().ParserStringIfEmptyStr();
        }

        private static void ResetRationCellAppearance(CustomDrawNodeCellEventArgs e)
        {
            e.Appearance.ForeColor = ConfigColor.TreeListDefaultForeColor;
            e.Appearance.FontStyleDelta = ConfigColor.TreeListDefaultFontStyleDelta;
            e.Appearance.Font = new Font(e.Appearance.Font, e.Appearance.FontStyleDelta);
        }

        private static void ApplyCanceledRationCellStyle(CustomDrawNodeCellEventArgs e)
        {
            e.Appearance.ForeColor = ConfigColor.RationDelete.ForeColor.ToColor();
            e.Appearance.FontStyleDelta = ConfigColor.RationDelete.FontStyleDelta;
            e.Appearance.Font = new Font(e.Appearance.Font, e.Appearance.FontStyleDelta);
        }

        private static void ApplyRationPropertyAdjustmentStyle(CustomDrawNodeCellEventArgs e,
            DekwRationDisplayInfo displayInfo)
        {
            if (displayInfo.IsCanceled)
            {
                return;
            }

            e.Appearance.ForeColor = ConfigColor.RationEdit.ForeColor.ToColor();
            e.Appearance.FontStyleDelta = ConfigColor.RationEdit.FontStyleDelta;
            e.Appearance.Font = new Font(e.Appearance.Font, e.Appearance.FontStyleDelta);
        }

        /// <summary>
        /// On becoming visible the list is reloaded only when the search box is empty, and the
        /// displayed values are refreshed either way.
        /// </summary>
        private void tlRation_VisibleChanged(object sender, EventArgs e)
        {
            if (((TreeList)sender).Visible)
            {
                if (string.IsNullOrEmpty(this.txtSearch.Text))
                {
                    this.RefreshData();
                }

                this.RefreshDekwDisplay();
            }
        }

        private void ckbXmtzHs_CheckedChanged(object sender, EventArgs e)
        {

        }
        //打开ckbShow
        public void OpenCkbShow()
        {
            this.ckbXmtzHs.Checked= true;
        }
        //ckb的check状态
        public void ckbXmtzHsCheckState()
        {
            this.ckbXmtzHs.Checked = false;
        }

        /// <summary>
        /// Counts ASCII hyphens and full-width dashes together and stops at the second: "1-2－3"
        /// gives true, "1-2" false, and null or empty false.
        /// </summary>
        public static bool HasTwoOrMoreDashes(string input)
        {
            if (string.IsNullOrEmpty(input))
                return false;

            int dashCount = 0;

            foreach (char c in input)
            {
                if (c == '-' || c == '－')
                {
                    dashCount++;
                    if (dashCount >= 2)
                        return true;
                }
            }

            return false;
        }

        //判断是否含有数量
        public static int DashesCount(string input)
        {
            if (string.IsNullOrEmpty(input))
                return 0;
            int dashCount = 0;

            foreach (char c in input)
            {
                if (c >= '0' && c <= '9')
                {
                    dashCount++;
                }  
            }

            return dashCount;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool _notShowGznr;

        private ConfigInfoPack _configInfoPack;

        /// <summary>
        /// 窗口的设置与环境（调用方式、列宽、当前工程、命令的执行）
        /// </summary>
        public ConfigInfoPack ConfigInfoPack
        {
            // Created on first access with this form and kept for its lifetime.
            get { return this._configInfoPack ?? (this._configInfoPack = new ConfigInfoPack(this)); }
        }

        /// <summary>
        /// 当前补充定额库的文件（没有时为 ""）
        /// </summary>
        public string CurHsdkPath
        {
            get { return RationNavigationManager.RationEngine.CustomLibraryPath ?? string.Empty; }
        }

        /// <summary>
        /// 当前补充定额库的名称（文件名）
        /// </summary>
        public string CurHsdkName
        {
            // An empty path gives an empty name, as GetFileNameWithoutExtension returns an empty
            // string for an empty path.
            get { return System.IO.Path.GetFileNameWithoutExtension(this.CurHsdkPath); }
        }

        /// <summary>
        /// 定额列表（读定额的管理者取焦点行与选中行）
        /// </summary>
        internal TreeList RationList
        {
            get { return this.tlRation; }
        }

        /// <summary>
        /// 查找框中的文字（提示文字时为 ""）
        /// </summary>
        internal string SearchKey
        {
            get
            {
                string text = this.txtSearch.Text.Trim();
                return text == "请输入查询关键字" ? string.Empty : text;
            }
        }

        /// <summary>
        /// 放下上次读的库：管理者与列表的数据
        /// </summary>
        private void ReleaseModuleResource()
        {
            // Init creates the new manager straight after this.
            this._operate = null;
            this.tlRation.DataSource = null;
        }

        /// <summary>
        /// 定额页与说明页的标题
        /// </summary>
        private void InitPagerBox()
        {
            this.tabPage1.Text = "补充定额";
            this.tabPage2.Text = "说明";
        }

        /// <summary>
        /// 目录结点 tn 不在树中时放到专业根结点 specialty 之下
        /// </summary>
        private void AddSpecialty(TreeNode tn, TreeNode specialty)
        {
            // A TreeNode can sit in only one collection, and Add throws for one already placed, so
            // only a node with neither parent nor tree is moved under the specialty root.
            if (tn.Parent == null && tn.TreeView == null)
            {
                specialty.Nodes.Add(tn);
            }
        }

        /// <summary>
        /// 列表显示目录 tn 的定额 dt（没有时不变）
        /// </summary>
        private void ChangeSpecialtyRation(DataTable dt, TreeNode tn)
        {
            if (dt == null)
            {
                return;
            }

            this.tlRation.DataSource = dt;
        }

        /// <summary>
        /// 工作内容框显示 content（不显示工作内容时为空）
        /// </summary>
        private void SetContent(string content)
        {
            this.tbWorkContent.Text = this._notShowGznr ? string.Empty : content;
        }

        /// <summary>
        /// List columns bind by FieldName to BH, MC, DW, DJ, GCL, JG and JSZ, and the list is
        /// read-only; InitPagerBox later replaces tabPage1's title.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tvClass = new System.Windows.Forms.TreeView();
            this.pnlAddKind = new InvokeDataActionKindPanle();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.cmbSelectRationX = new DevExpress.XtraEditors.ComboBoxEdit();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.TabDe = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tlRation = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riMc = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riNum = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tbWorkContent = new System.Windows.Forms.TextBox();
            this.lbWorkContent = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ckbXmtzHs = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlRation)).BeginInit();
            this.TabDe.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1: 调用方式、查找框、勘误选择、项目特征换算
            // 
            this.panel1.Controls.Add(this.ckbXmtzHs);
            this.panel1.Controls.Add(this.cmbSelectRationX);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.pnlAddKind);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 26);
            // 
            // pnlAddKind
            // 
            this.pnlAddKind.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlAddKind.Name = "pnlAddKind";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(0, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(200, 21);
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // cmbSelectRationX
            // 
            this.cmbSelectRationX.Location = new System.Drawing.Point(290, 0);
            this.cmbSelectRationX.Name = "cmbSelectRationX";
            this.cmbSelectRationX.Properties.Items.AddRange(new object[] { "全部定额", "勘误定额" });
            this.cmbSelectRationX.Size = new System.Drawing.Size(100, 21);
            this.cmbSelectRationX.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // ckbXmtzHs
            // 
            this.ckbXmtzHs.AutoSize = true;
            this.ckbXmtzHs.Location = new System.Drawing.Point(400, 3);
            this.ckbXmtzHs.Name = "ckbXmtzHs";
            this.ckbXmtzHs.Text = "项目特征换算";
            this.ckbXmtzHs.CheckedChanged += new System.EventHandler(this.ckbXmtzHs_CheckedChanged);
            // 
            // splitContainer1: 左为目录树，右为定额页
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvClass);
            this.splitContainer1.Panel2.Controls.Add(this.TabDe);
            this.splitContainer1.Size = new System.Drawing.Size(800, 474);
            // 
            // tvClass
            // 
            this.tvClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvClass.HideSelection = false;
            this.tvClass.Name = "tvClass";
            this.tvClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvClass_AfterSelect);
            this.tvClass.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvClass_BeforeSelect);
            this.tvClass.Leave += new System.EventHandler(this.tvClass_Leave);
            // 
            // TabDe
            // 
            this.TabDe.Controls.Add(this.tabPage1);
            this.TabDe.Controls.Add(this.tabPage2);
            this.TabDe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabDe.Name = "TabDe";
            this.TabDe.SelectedIndex = 0;
            this.TabDe.SelectedIndexChanged += new System.EventHandler(this.TabDe_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "定额";
            // 
            // tabPage2
            // 
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "说明";
            // 
            // splitContainer2: 上为定额列表，下为工作内容
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tlRation);
            this.splitContainer2.Panel2.Controls.Add(this.tbWorkContent);
            this.splitContainer2.Panel2.Controls.Add(this.lbWorkContent);
            this.splitContainer2.Size = new System.Drawing.Size(590, 440);
            this.splitContainer2.SplitterDistance = 340;
            // 
            // tlRation
            // 
            this.tlRation.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn6,
            this.treeListColumn4, this.treeListColumn5, this.treeListColumn7});
            this.tlRation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlRation.Name = "tlRation";
            this.tlRation.OptionsBehavior.Editable = false;
            this.tlRation.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.riMc, this.riNum });
            this.tlRation.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.tlRation_CustomDrawNodeIndicator);
            this.tlRation.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.tlRation_CustomDrawColumnHeader);
            this.tlRation.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlRation_CustomDrawNodeCell);
            this.tlRation.DoubleClick += new System.EventHandler(this.tlRation_DoubleClick);
            this.tlRation.VisibleChanged += new System.EventHandler(this.tlRation_VisibleChanged);
            // 
            // treeListColumn1..7: 编号、名称、单位、单价、工程量、价格、合价
            // 
            this.treeListColumn1.Caption = "编号";
            this.treeListColumn1.FieldName = "BH";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.ColumnEdit = this.riMc;
            this.treeListColumn2.FieldName = "MC";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            this.treeListColumn3.Caption = "单位";
            this.treeListColumn3.FieldName = "DW";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 2;
            this.treeListColumn6.Caption = "单价";
            this.treeListColumn6.ColumnEdit = this.riNum;
            this.treeListColumn6.FieldName = "DJ";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 3;
            this.treeListColumn4.Caption = "工程量";
            this.treeListColumn4.FieldName = "GCL";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 4;
            this.treeListColumn5.Caption = "价格";
            this.treeListColumn5.FieldName = "JG";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 5;
            this.treeListColumn7.Caption = "合价";
            this.treeListColumn7.FieldName = "JSZ";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 6;
            this.riMc.Name = "riMc";
            this.riNum.Name = "riNum";
            // 
            // lbWorkContent
            // 
            this.lbWorkContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbWorkContent.Name = "lbWorkContent";
            this.lbWorkContent.Text = "工作内容";
            // 
            // tbWorkContent
            // 
            this.tbWorkContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbWorkContent.Multiline = true;
            this.tbWorkContent.Name = "tbWorkContent";
            this.tbWorkContent.ReadOnly = true;
            this.tbWorkContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // SelectRationFrm
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Name = "SelectRationFrm";
            this.Text = "选择定额";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.TabDe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlRation)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private RaldaZa.QD2013.清单定额导航.定额导航.GclRationNavigationForm _gclRationNavigationForm;
        private RationResultGrid _resultGrid;

        /// <summary>
        /// 定额导航窗格（清单指引换清单时它跟着换）；第一次取时建立
        /// </summary>
        public RaldaZa.QD2013.清单定额导航.定额导航.GclRationNavigationForm GclRationNavigationForm
        {
            get { return this._gclRationNavigationForm ?? (this._gclRationNavigationForm = new RaldaZa.QD2013.清单定额导航.定额导航.GclRationNavigationForm()); }
        }

        /// <summary>
        /// 用户双击（选中返回）一条定额时
        /// </summary>
        public event Action<object, DeActiveEventArgs> ActiveDeClick;

        /// <summary>
        /// 是否自动代入（清单指引复用更新时关闭）
        /// </summary>
        public bool AutoApply { get; set; } = true;

        /// <summary>
        /// 当前定额（定额号）：列表按它查找
        /// </summary>
        public string CurrentRation { get; set; }

        /// <summary>
        /// 查找框
        /// </summary>
        public TextBox Text_deInfoFilter
        {
            get { return this.txtSearch; }
        }

        /// <summary>
        /// 数量与小数位数的设置
        /// </summary>
        public ConfigInfoPack clb
        {
            get { return this.ConfigInfoPack; }
        }

        /// <summary>
        /// 代入到工程的定额（等它进了工程再改它的单位与数量）
        /// </summary>
        public RationResultGrid gridControl1
        {
            // Created on first access with this form; ResultControl1 returns the same instance.
            get { return this._resultGrid ?? (this._resultGrid = new RationResultGrid(this)); }
        }

        public RationResultGrid ResultControl1
        {
            get { return this.gridControl1; }
        }

        /// <summary>
        /// 按当前定额重列定额：查找框取当前定额号，列表按它筛
        /// </summary>
        public void SplitCurrentRation()
        {
            // Setting a different text already reloads the list through txtSearch_TextChanged. The
            // explicit reload covers an unchanged or empty CurrentRation and is skipped before
            // Init.
            if (!string.IsNullOrEmpty(this.CurrentRation))
            {
                this.txtSearch.Text = this.CurrentRation;
            }
            if (this._operate != null)
            {
                this.RefreshData();
            }
        }

        /// <summary>
        /// 清掉当前定额、返回的定额与查找框
        /// </summary>
        public void ClearValueAndText()
        {
            // Emptying the search box also reloads the list through txtSearch_TextChanged when the
            // box held text.
            this.CurrentRation = null;
            this.RationData = null;
            this.txtSearch.Text = "";
        }
    }
}
