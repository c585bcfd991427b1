/*
 * Shows a project's catalog tree with each catalog's total from GroupBudgetCost, a list of
 * adjustment rules (WjtzXm) loaded from configuration or built-in defaults, a city selector, a
 * building-area box and a switch between automatic and manual upkeep of the 安全文明 fee item. Init
 * sets the page up in order: catalogs, city list, rules, and then the cell-value and edit handlers
 * in BandActions. RefreshData and RefreshView later rebuild the catalog tree, refill the area and
 * city fields and refresh the stored Mtlist. Changing the city, the building area or the 安全文明
 * switch stores the new value in the job settings, the document config or the fee item, and then
 * forces a recalculation. CheckMutualIDExclusion unticks rows that conflict with a ticked rule,
 * and the toolbar exports machine-shift or material prices to an .xls file and picks which date is
 * printed.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.文件调整;
using RaldaZa.QD2013.QDBusiness.文件调整.Derived_WjtzXm;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Business;

namespace RaldaZa.QD2013.ValuationBasis
{
    public partial class ValuationBasisForm : BaseDocumentExpansionView {
        /// <summary>
        /// Adjustment rules shown in tlAdjustFile. The field is null until LoadWjTzInfo fills it,
        /// and GroupBasis and the rule rows read it.
        /// </summary>
        private List<WjtzXm> _listRule;
        /// <summary>
        /// Set to 1 at the end of BandActions.
        /// </summary>
        private int initing;
        /// <summary>
        /// Flag written by CheckedMjz2023Number25 and returned by IsOptionMjz2023Number25. It is
        /// held only in memory for the life of the page.
        /// </summary>
        private bool _checkedMjz2023Number25;
        private readonly Dictionary<TreeListNode, float> _hTable = new Dictionary<TreeListNode, float>();
        private IContainer components;
        private Panel panel5;
        public cxTreeList tlAdjustFile;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private RepositoryItemButtonEdit btnShowDescript;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private Panel panel10;
        private Panel panel2;
        private cxSplitter splitter1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private ToolStrip toolStrip1;
        private ToolStripButton btnChangeXxj;
        private ToolStripButton btnXxjSaveAs;
        private ToolStripButton toolStripButton5;
        public ImageList imgList1;
        private Panel panel1;
        private Label lblXxjInfo;
        private TreeListColumn colMc;
        private TreeListColumn colXxjName;
        private TreeListColumn colJxtbName;
        private ToolStripButton btnJxtbSaveAs;
        private ToolStripSeparator toolStripSeparator2;
        public cxTreeList tvCatalogsInfo;
        private ToolStrip toolStrip2;
        private RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem 无ToolStripMenuItem;
        private ToolStripMenuItem 类别ToolStripMenuItem;
        private TreeListColumn treeListColumn4;
        private Panel panel3;
        private Label label1;
        private Panel panel4;
        private Panel panel6;
        private ToolStripSeparator toolStripSeparator1;
        private GroupBox groupBox1;
        private Label label7;
        private Label label6;
        private Label label5;
        public ComboBox cbxCity;
        private Label label4;
        private Label label3;
        private TextBox txt_Jzmj;
        private Label label2;
        private CheckBox cb_AutoAQMMSGF;
        private TreeListBand bindMc;
        private TreeListBand bindXxjName;
        private TreeListBand bindJxtbName;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator3;
        private RepositoryItemTextEdit riName;
        private ToolStripButton toolStripButton2;
        private ToolStripDropDownButton tlzxzxwj;
        private ToolStripMenuItem 当前时间ToolStripMenuItem;
        private ToolStripMenuItem 工程创建时间ToolStripMenuItem;
        private ToolStripMenuItem 编制时间ToolStripMenuItem;
        private ToolStripMenuItem 审核时间ToolStripMenuItem;
        private ToolStripMenuItem 自定义时间toolStripMenuItem1;
        private TreeListColumn treeListColumn5;
        private ToolStripButton tsbExpand;
        private ToolStripButton tsbCollapse;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBind1;
        private TreeListBand treeListBind2;
        private TreeListBand treeListBind4;
        private TreeListBand treeListBind3;

        /// <summary>
        /// 绑定依据
        /// </summary>
        private string GroupBasis {
            // LoadWjTzInfo must run first, because _listRule is null until then. Every rule ID is
            // passed, together with the Fxgc ID, to GetBudgetBasis, and its string is returned
            // unchanged.
            get {
                return BusinessDataService.GetBudgetBasis(_listRule.Select(p => p.ID).ToList(), BusinessDataService.GetFxgcID());
            }
        }

        /// <summary>
        /// 文件调整规则
        /// </summary>
        private List<WjtzXm> ListRule {
            get { 
                return _listRule; 
            }
            set {
                 _listRule = value;
            }
        }
        /// <summary>
        /// 构造
        /// </summary>
        public ValuationBasisForm ()
        {
            InitializeComponent ();
            this.btnShowDescript.Click += btnShowDescript_Click;
            // The wait cursor stays on until the message loop first goes idle after construction.
            // The Idle handler then removes itself, so it runs only once.
            this.UseWaitCursor = true;
            Application.Idle += Application_Idle;
        }

        private void Application_Idle(object sender, EventArgs e) {
            this.UseWaitCursor = false;
            Application.Idle -= Application_Idle;
        }

        public override void Init(IDocumentWorkspace workspace) {
            base.Init(workspace);
            // Order matters here. BandCatalogs needs the workspace that base.Init sets.
            // BandCityList fills cbxCity before BandActions attaches its SelectedIndexChanged
            // handler. LoadWjTzInfo sets the rule list before BandActions attaches the value
            // handlers that read the rule rows.
            RegListener (tlAdjustFile);
            BandCatalogs();
            tvCatalogsInfo.ExpandAll();
            BandCityList();
            LoadWjTzInfo();
            BandActions();
            // Brought to the front, the page shows the project's catalogs as they are now.
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            if (documentWorkspace != null)
                documentWorkspace.TcExpansions.SelectedPageChanged += (sender, e) => {
                    // The handler is attached to the shared tab control, so it fires on any page
                    // change. This check limits the rebuild to the times when this page is the
                    // active one.
                    if (Workspace.ActiveExpansionView == this)
                        BandCatalogs();
                };
        }

        /// <summary>
        /// 所选地区包含的规则
        /// </summary>
        public List<string> AreaList { get; set; }

        public override void BandActions() {
            // 绑定编辑设置
            cbxCity.SelectedIndexChanged += cbxCity_SelectedIndexChanged;
            // Reads the stored automatic flag, so the box matches the workspace each time
            // BandActions runs.
            this.cb_AutoAQMMSGF.Checked = RaldaZa.QD2013.QDBusiness.FyItemNames.AutoCalcAqwmbzf(Workspace);
            // cxTreeList asks for cell values through these events, so columns keyed by 位置 tags
            // are filled per node when drawn rather than from the bound data.
            tlAdjustFile.GetNodeValue += OnGetNodeValueOfAdjustFile;
            tlAdjustFile.SetNodeValue += OnSetNodeValueOfAdjustFile;
            tvCatalogsInfo.GetNodeValue += OnGetNodeValueOfCatalog;

            RegListener(this.tlAdjustFile);

            initing = 1;
        }

        private void OnGetNodeValueOfCatalog(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e) {
            // Only the column tagged project_zzj gets a value here: the catalog's total for
            // ProjectType.竣工结算_原预中结 from the lock-wide GroupBudgetCost. Other columns are left
            // alone. gpCatalog is null when the node's Tag is not a GcCatalog.
            GcCatalog gpCatalog = e.Node.Tag as GcCatalog;
            switch ((string)e.Column.Tag) {
                case "project_zzj":
                    e.Value = GroupBudgetCost.Instance(Workspace.LockID).GetCatalogZzj(ProjectType.竣工结算_原预中结, gpCatalog);
                    break;
            }
        }

        /// <summary>
        /// 根据编制地区绑定下拉列表
        /// </summary>
        public void BandCityList() {
            this.cbxCity.DisplayMember = "Value";
            this.cbxCity.ValueMember = "Key";
            // Lists the areas under ZhinengClient.SheHuiJiBie. With AreaList null every area is
            // kept; otherwise only areas whose 末级 is in AreaList or equals SheHuiJiBie itself are
            // kept. Key holds the area code and Value holds the name, matching the members set
            // above.
            this.cbxCity.DataSource = (from c in GroupRepositories.XzAreaRepository.FindByParent(ZhinengClient.SheHuiJiBie)
                                      where AreaList == null ? true : AreaList.Contains(c.末级) || c.末级 == ZhinengClient.SheHuiJiBie
                                      select new ConfigureSelector { Key =  c.行政地区代码, Value =  c.行政地区名称}).ToList();

            var jobSettingContext = new JobSettingContext(base.Workspace.DatabaseId);
            // Restores the city last saved for this database. When none is stored, the combo keeps
            // the default selection of its data source.
            var cbs_city = jobSettingContext.Read<string>(CS_City.ValueLookupNameRepository.Repository.JobSetting.Name);

            if (cbs_city != null)
                this.cbxCity.SelectedValue = cbs_city;
        }

        //地区选择
        private void cbxCity_SelectedIndexChanged(object sender, EventArgs e) {
            var jobSettingContext = new JobSettingContext(base.Workspace.DatabaseId);
            // The saved setting is compared first, so re-selecting the stored city, or the value
            // BandCityList restored, causes no save and no recalculation.
            var cbs_city = jobSettingContext.Read<string>(CS_City.ValueLookupNameRepository.Repository.JobSetting.Name);

            if(cbs_city != null && Equals(this.cbxCity.SelectedValue, cbs_city))
                return;

            // The cached costs are invalidated before the new city is saved. RefreshView may then
            // rebuild the Mtlist, ReCalc recomputes the totals, and RefreshData redraws the tree
            // and fields from those new totals, before delegate_UpdateCalc runs.
            GroupBudgetCost.Instance(this.Workspace.LockID).InValid();
            jobSettingContext.Save(ValuationBasisForm.CS_City.ValueLookupNameRepository.Repository.JobSetting.Name, this.cbxCity.SelectedValue);

            RefreshView();
            GroupBudgetCost.Instance(this.Workspace.LockID).ReCalc(base.Workspace.DatabaseId, ProjectType.竣工结算_原预中结);
            RefreshData();
            delegate_UpdateCalc();
        }

        public void RefreshJzmj() {
            var fxgc = BusinessDataService.GetFxgc(Workspace);
            // Text that does not parse gives 0, which is written to the Fxgc and persisted like
            // any other value.
            fxgc.建筑面积 = ValueConvert.ToDouble(txt_Jzmj.Text, 0);
            BusinessDataService.UpdateFxgcData(Workspace);
        }

        /// <summary>
        /// 刷新界面数据
        /// </summary>
        public override void RefreshData() {
            // Rebuilding the catalog tree first makes each row read its total again through
            // OnGetNodeValueOfCatalog.
            BandCatalogs();
            // 取得当前工程目录
            var catalog = BusinessDataService.GetFxgcCatalog(Workspace);

            string jzmj = "";
            double d_jzmj = 0;

            // Any failure while reading the stored area is swallowed, which leaves d_jzmj at 0 and
            // the box empty. An empty string and "0" also count as no area.
            try
            {
                //从建设项目抓到工程的建筑面积
                jzmj = RaldaZa.QD2013.Business.ExtInfoRepository.GetBz("ProjectBuildArea", this.Workspace);
                if (jzmj!="" && jzmj!="0")
                    d_jzmj = RaldaZa.Val.ValueConvert.ToDouble(jzmj,0);
            }
            catch
            {
            }

            //把建设项目建筑面积值填到文本框中。
            if (d_jzmj == 0)
                txt_Jzmj.Text = "";
            else
                txt_Jzmj.Text = ValueConvert.Format_KX5(d_jzmj, 0, true);

            // When the combo has a selection, its text is set to the City stored for the
            // workspace. When it has none, the first entry is selected.
            if (cbxCity.SelectedIndex!=-1)
                cbxCity.Text = RaldaZa.QD2013.Business.ExtInfoRepository.GetBz("City", this.Workspace);
            else
                cbxCity.SelectedIndex = 0;

            DisplayXxjInfo(catalog);
    }

        private void DisplayXxjInfo(GcCatalog gcCatalog)
        {
            // Catalogs whose Self starts with "C150" show the MORI option named by MORI_XXJINDEX;
            // all others show the one named by MORI_JXTBINDEX, and a null catalog also takes that
            // second branch. When the option is missing, the label keeps its old text and an entry
            // stamped with the current time is logged.
            if (gcCatalog != null && gcCatalog.Self != null && gcCatalog.Self.StartsWith("C150", StringComparison.Ordinal))
            {
                var mori = Constants.Repository.MORI.Find(p => p.MC == ValuationBasisSetter.MORI_XXJINDEX);
                if (mori != null)
                {
                    lblXxjInfo.Text = string.Format("选项 【{0}】", mori.Value);
                }
                else
                {
                    string msg = string.Format("【{0}】：{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "未知错误。");
                    LogRepository.Instance().Log(2, "ValuationBasisForm", msg);
                }
            }
            else
            {
                var mori = Constants.Repository.MORI.Find(p => p.MC == ValuationBasisSetter.MORI_JXTBINDEX);
                if (mori != null)
                {
                    lblXxjInfo.Text = string.Format("选项 【{0}】", mori.Value);
                }
                else
                {
                    string msg = string.Format("【{0}】：{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "未知错误。");
                    LogRepository.Instance().Log(2, "ValuationBasisForm", msg);
                }
            }
        }

        /// <summary>
        /// 界面进入编辑状态
        /// </summary>
        public override void SetEditState(bool readOnly) {
            // Disabling the whole view blocks every child control, including both trees and the
            // toolbars.
            this.Enabled = !readOnly;
        }

        /// <summary>
        /// 刷新和文档相关的内容。
        /// </summary>
        public override void RefreshView(bool isOnlyRepaint = false) {
            // 刷新项目树
            if (isOnlyRepaint) {
                // A repaint-only refresh skips both the Mtlist check and the duty-menu dispatch.
                return;
            }

            // 设置依据
            IHistoryMemento mtlist = null;
            // When RefreshMtlist(out) returns false, a list is built from the workspace, stored
            // with SetMtlist and followed by a forced recalculation. The duty-menu event is sent
            // in both cases.
            if (!QDBusiness.FyItemNames.RefreshMtlist(out mtlist)) {
                mtlist = QDBusiness.FyItemNames.RefreshMtlist(Workspace);
                QDBusiness.FyItemNames.SetMtlist(mtlist);
                UpdateManager.DoForceUpdateCalc();
            }
            FdcForm.DispatchEventFdcFormDutyMenu(Workspace);
        }
        /// <summary>
        /// 执行界面指令
        /// </summary>
        public override bool InvokeAction(CommonActionName commonActionName) {
            // Save is treated as handled and returns true without doing any work here. Every other
            // action goes to the base view.
            switch (commonActionName) {
                case CommonActionName.Save:
                    break;
                default:
                    return base.InvokeAction(commonActionName);
            }
            return true;
        }

        //树形绘制时，根据数据实际状态绘制
        private void tvCatalogsInfo_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e) {
        }

        private void tvCatalogsInfo_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e) {
        }

        /// <summary>
        /// 构建调规列表
        /// </summary>
        public void LoadWjTzInfo() {
            // 获取文件调整列表
            var val = ConvertConfigureToStr(ConfigruationType.合同模式Vs调整规则);
            WjtzXm[] arr;
            // 调整规则
            if (string.IsNullOrWhiteSpace(val)) {
                arr = CsXmWjtzXm.Instance.调整规则;
            } else {
                arr = JsonConvert.DeserializeObject<WjtzXm[]>(val);
            }
            // The array is copied into a new list, but WjtzXm is a reference type, so the rule
            // objects are shared. When the defaults are used, the SfKyyJ change below also alters
            // the objects held by CsXmWjtzXm.Instance.
            ListRule = new List<WjtzXm>(arr);
            // 开工日期<2013.2.1
            var fxgc = BusinessDataService.GetFxgc(Workspace);
            // A project whose 开工日期 falls before the cut-off in this line gets SfKyyJ cleared on
            // every rule.
            if (fxgc.开工日期 < new DateTime(2013, 2, 1)) {
                EnumerableTool.ForEach(ListRule, p => p.SfKyyJ = false);
            }
            // 调整规则列表展开
            this.tlAdjustFile.ExpandAll();
            this.tlAdjustFile.DataSource = this.ListRule;

            // Unlike RefreshView, this always rebuilds and stores the Mtlist, and it does not
            // force a recalculation.
            var mtlist = QDBusiness.FyItemNames.RefreshMtlist(Workspace);
            QDBusiness.FyItemNames.SetMtlist(mtlist);
        }

        /// <summary>
        /// 获取节点中的数据
        /// </summary>
        private void OnGetNodeValueOfAdjustFile(object sender, RaldaZa.UIControl.GetNodeValueEventArgs e) {
            // The Sfxz column reads the node's SfXz cell. A null or non-bool value is shown as
            // unticked.
            switch ((string) e.Column.Tag) {
                case 位置.Sfxz:
                    e.Value = (e.Node.GetValue(位置.SfXz) as bool?).GetValueOrDefault ();
                break;
                case 位置.content: {
                    // Rule rows show their context properties joined by Utils.ListGcProp2Str, or
                    // an empty string when GetContext returns false. Rows whose Tag is not a
                    // WjtzXm leave the value unset.
                    var wjtzXm = e.Node.Tag as WjtzXm;
                    if (null != wjtzXm) {
                        {
                            List<GcProp> ctx;
                            e.Value = wjtzXm.GetContext(out ctx) ? Utils.ListGcProp2Str(ctx) : "";
                        }
                    }
                }
                break;
                case 位置.内容: {
                    // Only rows tagged with a 取费程序调整_增减度 supply 内容.
                    var zbsd = e.Node.Tag as 取费程序调整_增减度;
                    if (null != zbsd) {
                        e.Value = zbsd.内容;
                    }
                }
                break;
            }
        }

        public double ProjectZzj
        {
            get
            {
                // Returns 0 when there is no workspace or no catalog. If the fix-catalog store
                // maps the root's Id to a NewCatalogId, the total is taken for that catalog
                // instead. For example, a root with Id 5 and a store entry 5 → 9 reads catalog 9,
                // and if catalog 9 cannot be found the result is 0.
                if (null == Workspace)
                    return 0;
                var cq = GroupBudgetCost.Instance(Workspace.LockID);
                GcCatalog root = BusinessDataService.GetFxgcCatalog(Workspace);
                var fixCatalogStore = Utils.GetFixCatalogStore(Workspace);

                if (fixCatalogStore != null && root != null)
                {
                    var fixItem = fixCatalogStore.FirstOrDefault(a => a.CatalogId == root.Id);
                    if (fixItem != null)
                    {
                        root = BusinessDataService.TryFindCatalogById(Workspace, fixItem.NewCatalogId);
                    }
                }

                if (null != root) {
                    return cq.GetCatalogZzj(ProjectType.竣工结算_原预中结, root);
                }else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 获取指定费用表的指定费用子项
        /// </summary>
        /// <param name="FyTableName">费用表的名称</param>
        /// <param name="FyItemName">费用子项的名称</param>
        /// <returns></returns>
        private FyItem GetFyItemByName(string FyTableName, string FyItemName) {
            var serv = new CurrentDataService(Workspace);

            // Returns null when no fee table has the given name, when that table has no items, or
            // when no item has the given name. With duplicate names, the first match wins at each
            // step.
            HistoryMemento T_03 = serv.GetFyTables().Find(a => a.Name == FyTableName);
            if (T_03 == null)
                return null;

            var fy_T_03 = serv.GetFyTable(T_03);
            if (fy_T_03 == null || fy_T_03.Items.Count == 0)
                return null;

            return fy_T_03.Items.Find(a => a.Name == FyItemName);
        }

        /// <summary>
        /// 是否选择了Mjz2023编号为25的选项
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool IsOptionMjz2023Number25(string name) {
            // Returns the value last passed to CheckedMjz2023Number25, and false before any such
            // call.
            return _checkedMjz2023Number25;
        }

        /// <summary>
        /// 选择2023文件中的选项,编号25
        /// </summary>
        /// <param name="name"></param>
        /// <param name="val"></param>
        public void CheckedMjz2023Number25(string name, bool val) {
            this._checkedMjz2023Number25 = val;
        }
        /// <summary>
        /// 设置调整文件表中节点的值
        /// </summary>
        private void OnSetNodeValueOfAdjustFile(object sender, RaldaZa.UIControl.SetNodeValueEventArgs e) {
        }

        /// <summary>
        /// 检查互斥ID的排他性
        /// </summary>
        /// <param name="wjtzXm"></param>
        public void CheckMutualIDExclusion(WjtzXm wjtzXm) {
            List<TreeListNode> nonExclusionItems;

            // Only a rule being executed (IsExec) is checked, and a null MutualID ends the check.
            // MutualID is split on commas, so "A,B" checks the IDs "A" and "B". Each row returned
            // is unticked through its Sfxz cell.
            if (wjtzXm.IsExec) {
                // 根据wjtzXm的MutualID属性，检查是否与其他节点的排他性有冲突
                if (null == wjtzXm.MutualID) return;

                // 获取有冲突的节点列表
                nonExclusionItems = CheckExclusionByMutualID(wjtzXm.MutualID.Split(','), wjtzXm);

                // 若有与操作项发生冲突的节点，则取消它们的勾选状态
                if (nonExclusionItems.Count > 0) {
                    nonExclusionItems.ForEach(node => node.SetValue(位置.Sfxz, false));
                }
            }
        }

        /// <summary>
        /// 通过节点标记，检查互斥的非节点
        /// </summary>
        /// <param name="mutualIDs"></param>
        /// <returns></returns>
        private List<TreeListNode> CheckExclusionByMutualID(string[] mutualIDs, WjtzXm ticked) {
            // Collects the rows to untick when a rule is ticked. For each ID in order, only the
            // first row whose MutualID contains that ID is looked at. Later IDs are collected only
            // after an earlier one turns out to be ticked. Example: with IDs {"A","B","C"}, if row
            // A is unticked and row B is ticked, the list gets rows B and C but not A. A row can
            // be added more than once, and unticking it again changes nothing. The ticked rule's
            // own row is skipped.
            List<TreeListNode> nonExclusionItems = new List<TreeListNode>();

            // 获取树中的所有节点
            List<TreeListNode> allNodes = GetAllNodesRecursive(this.tlAdjustFile);

            // 遍历节点，查找具有与之对应的MutualID的节点
            for (int groupIndex = 0; groupIndex < mutualIDs.Length; ++groupIndex) {
                string id = mutualIDs[groupIndex];

                // 查找具有匹配的MutualID的节点
                TreeListNode treenode = allNodes.FirstOrDefault(node =>
                {
                    WjtzXm xm = node.Tag as WjtzXm;
                    // Matching is a substring test on the row's whole MutualID string, so ID "A"
                    // also finds a row whose MutualID is "AB". The first match in depth-first
                    // order is the one used.
                    return (null != xm) && (null != xm.MutualID) && xm != ticked && xm.MutualID.Contains(id);
                });

                if (null != treenode) {
                    var jrSfit = treenode.GetValue(位置.SfXz);
                    // A null or non-bool SfXz value counts as unticked, so nothing is collected
                    // for that ID.
                    if (jrSfit as bool? == true) {
                        nonExclusionItems.Add(treenode);
                        for (int mIndex = groupIndex + 1; mIndex < mutualIDs.Length; ++mIndex) {
                            string otherId = mutualIDs[mIndex];
                            TreeListNode otherNode = allNodes.FirstOrDefault(node =>
                            {
                                WjtzXm xm = node.Tag as WjtzXm;
                                return (null != xm) && (null != xm.MutualID) && xm != ticked && xm.MutualID.Contains(otherId);
                            });
                            if (null != otherNode)
                                nonExclusionItems.Add(otherNode);
                        }
                    }
                }
            }
            return nonExclusionItems;
        }
        /// <summary>
        /// 递归遍历TreeList中的所有节点
        /// </summary>
        /// <param name="treeList"></param>
        /// <returns></returns>
        private List<TreeListNode> GetAllNodesRecursive(TreeList treeList) {
            // Walks the tree depth-first and adds each parent before its children.
            // CheckExclusionByMutualID depends on this order, because its FirstOrDefault picks the
            // earliest matching row.
            List<TreeListNode> allNodes = new List<TreeListNode>();

            foreach (TreeListNode node in treeList.Nodes) {
                // 递归遍历子节点
                GetAllNodesRecursive(node, allNodes);
            }

            return allNodes;
        }
        /// <summary>
        /// 递归遍历节点及其子节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="allNodes"></param>
        private void GetAllNodesRecursive(TreeListNode node, List<TreeListNode> allNodes) {
            allNodes.Add(node);

            // 递归遍历子节点
            foreach (TreeListNode childNode in node.Nodes) {
                GetAllNodesRecursive(childNode, allNodes);
            }
        }

        private void btnShowDescript_Click(object sender, EventArgs e) {
            // The hint appears at the mouse position read at click time and shows the focused
            // row's Content cell. A cell that is not a string gives null text.
            System.Drawing.Point point = Control.MousePosition;
            if (tlAdjustFile.FocusedNode != null) {
                DevExpress.Utils.ToolTipController.DefaultController.ShowHint(tlAdjustFile.FocusedNode.GetValue(位置.Content) as string,
                    point);
            }

        }

        private void tvProjectInfos_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
        }

        private void tvProjectInfos_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e) {
            // Cells holding a bool are edited with a check box; all other cells keep their
            // column's editor.
            if (e.Node != null && e.Node.GetValue(e.Column) is bool) {
                e.RepositoryItem = repositoryItemCheckEdit1;
            }
        }

        private void tlAdjustFile_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e) {
            if (null != e.Node) {
                // Clearing the bounds and setting Handled stops the tree from drawing its own
                // indicator for rows that have an image index.
                if (e.Node.ImageIndex >= 0) {
                    // 没有文件内容，只用做缩进
                    e.Indicator.Clear(e.Bounds);
                    e.Handled = true;
                }
            }
        }

        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e) {
        }

        private void 无ToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        private void 类别ToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        private void repositoryItemCheckEdit2_EditValueChanged(object sender, EventArgs e) {
        }

        private void repositoryItemCheckEdit3_EditValueChanged(object sender, EventArgs e) {
        }

        private void ValuationBasisForm_Shown(object sender, EventArgs e) {
        }

        private void tlAdjustFile_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e) {
        }

        private void txt_Jzmj_KeyPress(object sender, KeyPressEventArgs e) {
            // 只允许键盘下数字键和小数点键按下
            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                e.Handled = true;
        }

        /// <summary>
        /// 设置保存至文档属性的建筑面积
        /// </summary>
        /// <param name="zjzmj"></param>
        private void SaveToDocPropertys(double zjzmj) {
            // Negative areas are ignored, but zero is saved. The value is stored as text in the
            // AdjustBuildingArea config entry, and the entry is written back through UpdateItem.
            if (zjzmj < 0)
                return;
            var val_znts_pzznjzmj = ValuationBasisForm.LocalRepository.V_Config.Find(p => p.Name == "AdjustBuildingArea");
            if (val_znts_pzznjzmj != null)
                (val_znts_pzznjzmj as ValConfigJsonAgent).Value = (zjzmj).ToString();

            ValuationBasisForm.LocalRepository.UpdateItem(val_znts_pzznjzmj);
        }

        private void UpdFl() {
            // A forced recalculation runs only when the initialisation flag for this database is 1
            // or the config lives in the project folder.
            if (初始化Utils.GetInit(this.Workspace.DatabaseId) == 1 ||
                                    BaseFormHelper.IsMyConfigInProjectFolder(this.Workspace.DatabaseId)) {
                UpdateManager.DoForceUpdateCalc();
            }
        }

        private void txt_Jzmj_Leave(object sender, EventArgs e) {
            double val;
            // A failed parse leaves val at 0, so text that is not a positive number is neither
            // saved nor reformatted.
            double.TryParse(txt_Jzmj.Text, out val);
            if (val <= 0)
                return;

            // The box is reformatted with Format_KX5, while the value saved is the parsed number
            // itself.
            var txt_val = ValueConvert.Format_KX5(val, 2, false);

            SaveToDocPropertys(val);

            txt_Jzmj.Text = txt_val.ToString();

            //强制刷新费率
            UpdFl();
        }

        /// <summary>
        /// 安全文明措施费自动组价设置
        /// 如果是自动，在组价过程中维安措施费根据规则自动取费
        /// 如果是手动，不再自动取费，取消手修需要重新自动组价，自动组价时使用固化的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_AutoAQMMSGF_CheckedChanged(object sender, EventArgs e) 
        {
            bool check = cb_AutoAQMMSGF.Checked;
            // When IsAqwmbzfAutoCalcItem is true, or no matching fee item is found, the box
            // changes state but nothing is saved.
            if (RaldaZa.QD2013.QDBusiness.FyItemNames.IsAqwmbzfAutoCalcItem(Workspace)) 
            {
                return;
            }
            FyItem fyitem = getAqwmFyItem(BusinessDataService.GetFxgc(Workspace));
            if (fyitem == null) 
            {
                return;
            }


            // Automatic mode clears GcSelector and manual mode sets it to "*[J1]". In both cases
            // the flag is stored, the item is marked as directly modified and saved, and a forced
            // recalculation runs.
            if (check) 
            {
                fyitem.GcSelector = "";
                cb_AutoAQMMSGF.Text = "安全文明施工费采用自动计算";
                RaldaZa.QD2013.QDBusiness.FyItemNames.SetAqwmbzfIsAuto(Workspace, true);
            }
            else 
            {
                fyitem.GcSelector = "*[J1]";
                cb_AutoAQMMSGF.Text = "安全文明施工费采用手工维护";

                RaldaZa.QD2013.QDBusiness.FyItemNames.SetAqwmbzfIsAuto(Workspace, false);
            }
            
            fyitem.IsDirectModification = true;
            FyItemHelper.Save(this.Workspace, fyitem);
            UpdateManager.DoForceUpdateCalc();
        }

        private FyItem getAqwmFyItem(GcCatalog fxgc)
        {
            var curDs = new CurrentDataService(this.Workspace);
            // Only visible tables named "T_06 措施项目费" are searched.
            var tables = from a in curDs.GetFyTables() where a.IsVisible == true && a.Name == "T_06 措施项目费"  select a;
            if (tables.Count() == 0)
                return null;

            FyItem fyItem = null;
            // An item whose GcSelector equals the Fxgc's Selector is returned at once. Otherwise
            // the result is the 安全文明措施费 item of the last non-empty table, which can be null even
            // when an earlier table had one. With table X holding it and table Y lacking it, Y's
            // Find resets fyItem to null.
            foreach (HistoryMemento loopVarTable in tables) {
                var fy = curDs.GetFyTable(loopVarTable);
                if (fy == null || fy.Items.Count == 0)
                    continue;

                fyItem = fy.Items.Find(p => p.MC == "安全文明措施费"); 

                foreach (FyItem loopVarItem in fy.Items) {
                    if (loopVarItem.GcSelector == fxgc.Selector)
                        return loopVarItem;
                }
            }

            return fyItem;
        }

        public override void SetFontSize(int size) {
            // A full RefreshView follows the font change, so the Mtlist check runs as well.
            UpdateFontSize(tvCatalogsInfo, size);
            RefreshView();
        }

        private void tlAdjustFile_CustomColumnSort(object sender, CustomColumnSortEventArgs e) {
        }

        private void GetTime() {
            // A focused catalog is needed. Without one, a message box is shown and no menu text
            // changes.
            if (this.tvCatalogsInfo.FocusedNode == null)
            {
                MessageBox.Show("请选择工程");
                return;
            }
            // The current date is the part of the culture-formatted DateTime before the first
            // space, with slashes changed to dots.
            string a1 = DateTime.Now.Date.ToString().Split(' ')[0].Replace("/", ".");//当前时间
            string a2 = RaldaZa.QD2013.BLL.JieSuanCal.C2014_Filed.JsqrDateGet(this.Workspace, 2);//结算时间
            string checktime = RaldaZa.QD2013.BLL.JieSuanCal.C2014_Filed.JsqrDateGet(this.Workspace, 3);//审核时间
            string slode = RaldaZa.QD2013.BLL.JieSuanCal.C2014_Filed.JsqrDateGet(this.Workspace, 1);//工程创建时间

            //工程创建时间
            工程创建时间ToolStripMenuItem.Text = "工程创建时间：" + ZhinengClient.SheHuiJiBie + "-" + slode;

            //当前时间
            当前时间ToolStripMenuItem.Text = "当前时间：" + ZhinengClient.SheHuiJiBie + "-" + a1;

            //编制时间
            编制时间ToolStripMenuItem.Text = "编制时间：" + ZhinengClient.SheHuiJiBie + "-" + a2;
            //审核时间
            审核时间ToolStripMenuItem.Text = "审核时间：" + ZhinengClient.SheHuiJiBie + "-" + checktime;

            // An unset PrintTime1 is stored as 当前时间 first, so printTime is never null below. With
            // 自定义, the button shows the stored value itself; any other unmatched value leaves the
            // button text unchanged.
            string a = this.Workspace.GetConfig("PrintTime1");//获取设定的时间
            if (a == null)
                this.Workspace.SetConfig("PrintTime1", "当前时间");
            string printTime = this.Workspace.GetConfig("PrintTime1");
            //加载底层时间信息到菜单文本
            if (printTime == "工程创建时间") {
                tlzxzxwj.Text = 工程创建时间ToolStripMenuItem.Text;
                return;
            }
            if (printTime == "当前时间") {
                tlzxzxwj.Text = 当前时间ToolStripMenuItem.Text;
                return;
            }

            if (printTime == "编制时间") {
                tlzxzxwj.Text = 编制时间ToolStripMenuItem.Text;
                return;
            }

            if (printTime == "审核时间") {
                tlzxzxwj.Text = 审核时间ToolStripMenuItem.Text;
                return;
            }

            if (printTime == "自定义") {
                tlzxzxwj.Text = a;
                return;
            }
        }

        //设置时间
        private void tlzxzxwj_Click(object sender, EventArgs e) {
            GetTime();
        }

        //选定打印时间: 所点的一项(其文字"："之前)记为打印时间(PrintTime1), 再示出
        private void 打印时间ToolStripMenuItem_Click(object sender, EventArgs e) {
            // The sender's text up to the first '：' becomes the key. An item with no '：' stores
            // its whole text.
            this.Workspace.SetConfig("PrintTime1", ((ToolStripItem)sender).Text.Split('：')[0]);
            GetTime();
        }

        //刷新: 页面数据重示
        private void toolStripButton2_Click(object sender, EventArgs e) {
            RefreshData();
        }

        //树形展开
        private void tsbExpand_Click(object sender, EventArgs e) {

            this.tvCatalogsInfo.ExpandAll();
        }

        //树形折叠
        private void tsbCollapse_Click(object sender, EventArgs e) {
            this.tvCatalogsInfo.CollapseAll();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 工程目录树: the project's catalogs (each node's Tag its catalog), the active catalog focused.
        /// </summary>
        private void BandCatalogs() {
            // BeginUpdate and EndUpdate keep the clear and the rebuild to a single redraw. Without
            // a workspace or a document, the tree stays empty and nothing is focused.
            tvCatalogsInfo.BeginUpdate();
            tvCatalogsInfo.ClearNodes();
            if (Workspace != null && Workspace.Document != null)
                AddCatalogNode(Workspace.Document, null);
            tvCatalogsInfo.EndUpdate();
            tvCatalogsInfo.ExpandAll();
            // The node tagged with the workspace's ActiveCatalog, if there is one, is focused and
            // selected.
            TreeListNode active = tvCatalogsInfo.FindNodeByTag(Workspace == null ? null : Workspace.ActiveCatalog);
            if (active != null) {
                tvCatalogsInfo.FocusedNode = active;
                active.Selected = true;
            }
        }

        private void AddCatalogNode(GcCatalog catalog, TreeListNode parent) {
            // The row shows its catalog's values (工程名称 its Name) as they are when drawn.
            TreeListNode node = tvCatalogsInfo.AppendNode(null, parent);
            // This Tag is what OnGetNodeValueOfCatalog reads, and what BandCatalogs uses to find
            // the active catalog's node.
            node.Tag = catalog;
            // Its child catalogs (enumerating a catalog walks all its descendants).
            foreach (GcCatalog child in catalog.Catalogs)
                AddCatalogNode(child, node);
        }

        /// <summary>
        /// The page's own commands: 机械台班另存为 saves the project's machine shifts.
        /// </summary>
        public override bool PerformExpansionViewAction(string actionName, Dictionary<string, object> dirObjects) {
            if (actionName == "机械台班另存为") {
                JxtbSaveAs();
                return true;
            }
            // Any other action name goes to the base view.
            return base.PerformExpansionViewAction(actionName, dirObjects);
        }

        //机械台班另存为: 工程中的机械台班(类别以机起头, 如 机、机械), 每个编号一行, 另存为 Excel 文件
        private void JxtbSaveAs() {
            // Items with an empty 类别 are not taken here; only a first character of 机 counts.
            SaveLinesAs("机械台班", p => !string.IsNullOrEmpty(p.LB) && p.LB[0] == '机', "台班单价");
        }

        //信息价另存为: 工程中的材料(类别不以人、机起头)与其单价, 每个编号一行, 另存为 Excel 文件
        private void toolStripButton5_Click(object sender, EventArgs e) {
            // An empty 类别 counts as material, so such items go into the 信息价 export.
            SaveLinesAs("信息价", p => string.IsNullOrEmpty(p.LB) || (p.LB[0] != '人' && p.LB[0] != '机'), "单价");
        }

        //工程中 which 所选的工料机, 每个编号一行, 另存为 name.xls（表 name, 价格一列的标题 priceHead）
        private void SaveLinesAs(string name, Func<HLItem, bool> which, string priceHead) {
            if (Workspace == null || Workspace.Document == null)
                return;
            // Items are deduplicated on 编号, 名称, 规格型号 and 单位 joined with '|', and the first item's
            // DJ is exported for each group. Two items with the same four fields and prices 10 and
            // 12 give one row priced 10, while a differing 单位 gives two rows.
            List<HLItem> jxtbs = Workspace.Document.GetHlItems(true, true).Where(which)
                .GroupBy(p => p.BH + "|" + p.MC + "|" + p.GG + "|" + p.DW).Select(g => g.First()).ToList();
            // The list is built before the dialog opens, and cancelling the dialog writes nothing.
            using (SaveFileDialog dialog = new SaveFileDialog()) {
                dialog.Filter = "Excel文件|*.xls";
                dialog.FileName = name + ".xls";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // HSSFWorkbook writes the binary .xls format that matches the dialog filter. Row 0
                // holds the headers, item n goes to row n+1, and null text fields are written as
                // empty strings.
                NPOI.HSSF.UserModel.HSSFWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.SS.UserModel.ISheet sheet = book.CreateSheet(name);
                string[] heads = { "编号", "名称", "规格型号", "单位", priceHead };
                NPOI.SS.UserModel.IRow head = sheet.CreateRow(0);
                for (int i = 0; i < heads.Length; i++)
                    head.CreateCell(i).SetCellValue(heads[i]);
                for (int n = 0; n < jxtbs.Count; n++) {
                    NPOI.SS.UserModel.IRow row = sheet.CreateRow(n + 1);
                    row.CreateCell(0).SetCellValue(jxtbs[n].BH ?? "");
                    row.CreateCell(1).SetCellValue(jxtbs[n].MC ?? "");
                    row.CreateCell(2).SetCellValue(jxtbs[n].GG ?? "");
                    row.CreateCell(3).SetCellValue(jxtbs[n].DW ?? "");
                    row.CreateCell(4).SetCellValue(jxtbs[n].DJ);
                }
                // File.Create overwrites an existing file of the same name.
                using (System.IO.FileStream file = System.IO.File.Create(dialog.FileName))
                    book.Write(file);
            }
        }

        /// <summary>
        /// The window the page's dialogs belong to: the page.
        /// </summary>
        public IWin32Window ParentTabPage
        {
            get { return this; }
        }
    }

}
