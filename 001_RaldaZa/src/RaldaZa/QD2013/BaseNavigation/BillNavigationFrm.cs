/*
 * Shows a two-pane bill browser: a category tree on the left (tvClass) and, on the right, a tree
 * list of the bills in the selected category (tlListing) above tabs for work content, calculation
 * rule and project features. SetDataSource drives loading in a fixed order: RefreshData reads the
 * category and detail tables through ListingGuideManager, FillClassTree builds the category tree
 * from the PARENTID/XH links, and Init pre-filters detail rows for each first-level category and
 * binds the tree list. Selecting a category filters its rows the first time, then rebinds the tree
 * list and refreshes the detail tabs. Double-clicking a top-level bill, or a RaiseInvokeDataEvent
 * call, packs its code and name into a ListingData and raises InvokeDataHandler. The workspace
 * field is static, so every instance of this form shares the last workspace given to a
 * constructor.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.基础数据导航;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Data.Resources.ComposeResource;
using System.IO;
using System.Xml.Linq;
using RaldaZa.QD2013;
using System.Data.SQLite;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 描述:工程编辑区-分部分项
    /// </summary>
    public class BillNavigationFrm : BaseNavigationViewFrom, IBillNavigation
    {
        /// <summary>
        /// 工程预览字体大小
        /// </summary>
        private int FontSize = 10;

        /// <summary>
        /// Category table filled by RefreshData; the rows read here carry XH, PARENTID, LAYERSEQ,
        /// MC and, for DataRow tags, RULE and FYITEMS_T.
        /// </summary>
        private DataTable dtClass;
        /// <summary>
        /// Detail (bill) table filled by RefreshData; FilterDtDeTail selects from it by CLASSID_I.
        /// </summary>
        private DataTable dtDeTail;

        /// <summary>
        /// Created in Init; every rebinding of tlListing goes through its GetListingData.
        /// </summary>
        ListingNavigationManager listingNavigationManager;

        /// <summary>
        /// Static and shared across instances: the constructor only overwrites it when a workspace
        /// is passed, so a form built without one uses whatever an earlier instance stored.
        /// </summary>
        public static IDocumentWorkspace _workspace;
        private AnalyzeStringContext analyzeStringContext = new AnalyzeStringContext();

        /// <summary>
        /// 清单列表
        /// </summary>
        private ListingData _listingData;

        /// <summary>
        /// 要加载清单载入那种类型的标志
        /// </summary>
        private ListtingCatalog selectCatalogTag;

        private int _evlock;

        /// <summary>
        /// 清单名称
        /// </summary>
        private string _listingName;

        private bool isContinuing;

        #region 基础属性
       
        /// <summary>
        /// Backing field for QdBh, which keys the class and detail queries, the XML export filter
        /// and the coefficient updates.
        /// </summary>
        private string _qdid;
        /// <summary>
        /// 清单造价的编号
        /// </summary>
        public string QdBh
        {
            get { return _qdid; }
            set { _qdid = value; }
        }

        /// <summary>
        /// 专业名称
        /// </summary>
        private string _specialtyName;

      
        /// <summary>
        /// 专业名称
        /// </summary>
        public string SpecialtyName
        {
            get { return _specialtyName; }
            set { _specialtyName = value; }
        }
        /// <summary>
        /// 工作区对象
        /// </summary>
        public IDocumentWorkspace Workspace { get { return _workspace; } }

        /// <summary>
        /// 导航管理对象
        /// </summary>
        private ListingGuideManager _manager;
        
        /// <summary>
        /// 导航管理对象
        /// </summary>
        public ListingGuideManager Manager { get { return _manager; } }

        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="listingName"></param>
        /// <param name="workspace"></param>
        public BillNavigationFrm(string listingName = null, IDocumentWorkspace workspace=null)
        {
            InitializeComponent();
            this.tvClass.ShowNodeToolTips = true;
            // Both kind panels get a reference back to this form; pnlQdKind.Kind is later sent
            // with each invoked bill.
            pnlQdKind.SetFrm(this);
            PnlZykind.SetFrm(this); //设置一下该界面的实例
            pnlQdKind.SetBaseBackColor(CXColors.QD_Back);
            //分部分项工作内容列表列单元格高度调整
            grdWorkContent.RowTemplate.MinimumHeight = 22;
            grdWorkContent.RowTemplate.Height = 22;
            grdRation.RowTemplate.MinimumHeight = 22;
            grdRation.RowTemplate.Height = 22;

            // Used as the root caption in FillClassTree; null or empty falls back to "清单".
            _listingName = listingName;
            // A null argument keeps the shared static workspace already set by another instance.
            if (workspace != null)
                _workspace = workspace;
        }

        /// <summary>
        /// Needs the root node at tvClass.Nodes[0] (from FillClassTree) and the tables read by
        /// RefreshData; without a root node the index access throws.
        /// </summary>
        public override void Init()
        {
            // The old data source is detached before the tree list is bound again.
            UnInit();

            // Replaces any manager made in SetDataSource so it wraps the tables RefreshData has
            // just loaded.
            _manager = new ListingGuideManager(dtClass, dtDeTail);
            TreeNode tn = null;

            // The root's catalog becomes the current selection, so the first binding below uses
            // what FilterDtDeTail returns for the root.
            selectCatalogTag = (ListtingCatalog)tvClass.Nodes[0].Tag;
            // Only first-level categories get ChildrenData here; deeper categories are filtered
            // lazily in tvClass_AfterSelect.
            for (int i = 0; i < tvClass.Nodes[0].Nodes.Count; i++)
            {
                tn = tvClass.Nodes[0].Nodes[i];
                ListtingCatalog tag = (ListtingCatalog)tn.Tag;
                tag.ChildrenData = FilterDtDeTail(tag);
                FillDetail(tn);
            }

            //为分部分项树的导航ui绑定数据
            listingNavigationManager = new ListingNavigationManager(_manager);
            listingNavigationManager.GetListingData(ref tlListing, FilterDtDeTail(selectCatalogTag));

            _ = QdCalculationManage.InsureCheckXkmData(dtClass, _workspace, QdBh);
        }

        /// <summary>
        /// Clears the tree list's DataSource only when one is set, so a repeated Init starts from
        /// an unbound list.
        /// </summary>
        private void UnInit()
        {
            if (tlListing != null)
            {
                if (tlListing.DataSource != null)
                    tlListing.DataSource = null;
            }
        }

        /// <summary>
        /// 字典过滤
        /// </summary>
        /// <returns></returns>
        private DataTable FilterDtDeTail(ListtingCatalog tag)
        {
            // Returns null when the detail table is absent, the tag is neither an int nor a
            // DataRow, the XH cast fails or no row matches; callers treat null ChildrenData as not
            // yet loaded, so the lookup is retried on the next selection.
            if (this.dtDeTail == null) return default(DataTable);
            int xh = -1;
            try
            {
                // An int tag comes from FillClassTree; for a DataRow tag the XH column must hold a
                // boxed int, otherwise the cast throws and the catch returns null.
                if (tag.Tag is int)
                    xh = (int)tag.Tag;
                else if (tag.Tag is DataRow)
                    xh = (int)((DataRow)tag.Tag)["XH"];
                else return default(DataTable);
            }
            catch
            {
                return default(DataTable);
            }
            // For xh 12 the filter is "CLASSID_I=12"; the empty check is required because
            // CopyToDataTable throws on an empty row array.
            string queryString = "CLASSID_I=" + xh;
            var listingData = this.dtDeTail.Select(queryString);
            if (listingData.Length == 0)
                return default(DataTable);
            else
                return listingData.CopyToDataTable();
        }

        /// <summary>
        /// 得到反向查询清单需要展开的清单节点的路径
        /// </summary>
        public void QDDHExpandNodeByRation(string Ration)
        {
            // Walks every child bill code related to the ration in xmqdrelation; each match is
            // expanded and focused in turn, so with several matches the last one found keeps the
            // focus.
            if (tlListing == null || tlListing.Nodes == null || tlListing.Nodes.Count == 0)
                return;
            // Null becomes empty and single quotes are doubled so the code stays one SQL string
            // literal.
            string ration = (Ration ?? string.Empty).Replace("'", "''");
            DataTable dt = _workspace.ExecuteDataTable($"SELECT DISTINCT CHILDQDBH FROM xmqdrelation WHERE ITEMQDBH='{ration}'");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string code = dt.Rows[i][0].ToString();
                // Takes the first node anywhere in the tree whose column-0 display text equals the
                // code exactly.
                TreeListNode currNode = tlListing.FindNode(n => n.GetDisplayText(0) == code);
                if (currNode != null)//如果当前节点是匹配节点
                {
                    // Every ancestor is expanded so the matched node is reachable before it is
                    // focused.
                    TreeListNode parentNode = currNode.ParentNode;
                    while (parentNode != null)
                    {
                        parentNode.Expanded = true;
                        parentNode = parentNode.ParentNode;
                    }
                    currNode.Expanded = true;
                    tlListing.SetFocusedNode(currNode);//将匹配的节点设置为焦点行
                }
            }
        }

        /// <summary>
        /// 展开指定节点的各级父节点
        /// </summary>
        /// <param name="node"></param>
        private void ExpandNode(TreeNode node)
        {
            // Recurses up to the root expanding each ancestor; the node passed in is not itself
            // expanded.
            if (node.Parent != null)
            {
                node.Parent.Expand();
                ExpandNode(node.Parent);
            }
        }

        /// <summary>
        /// 只绑定一级类别节点
        /// </summary>
        /// <param name="nds"></param>
        private void GengeralClass(TreeNodeCollection nds)
        {
            foreach (TreeNode td in nds)
            {
                var tag = td.Tag;
                int xh = 0;
                int.TryParse(((DataRow)tag)["XH"].ToString(), out xh);
                TreeListNode tln = this.tlListing.AppendNode(new object[] { td.Text, td.ToolTipText }, -1);
                TreeListNode tlnTemp=tlListing.AppendNode(new object[] { td.Text, td.ToolTipText }, tln);
                tlnTemp.Tag = xh;

                if (td.Tag != null)
                {
                    tln.Tag = td.Tag;
                    tln.Checked = true;
                    tlnTemp.Tag = xh;
                }
            }
        }

        /// <summary>
        /// Row header shows the 1-based visible index, e.g. the third visible row shows "3";
        /// numbers shift as nodes expand or collapse.
        /// </summary>
        private void tlListing_CustomDrawNodeIndicator(object sender, DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventArgs e)
        {
            DevExpress.Utils.Drawing.IndicatorObjectInfoArgs info = e.ObjectArgs as DevExpress.Utils.Drawing.IndicatorObjectInfoArgs;
            if (info != null && e.Node != null)
                info.DisplayText = (tlListing.GetVisibleIndexByNode(e.Node) + 1).ToString();
        }

        #region 属性数据
        /// <summary>
        /// The setter assigns only when the new value differs from the stored one.
        /// </summary>
        public ListingData ListingData
        {
            get
            {
                return _listingData;
            }
            set
            {
                if (_listingData != value)
                {
                    _listingData = value;
                }
            }

        }
        #endregion
        /// <summary>
        /// 导入数据具体动作
        /// </summary>
        private void InvokeDataAction()
        {
            // The focused bill (a top-level node) goes to the host with the kind the panel shows.
            ListingData data = GetFocusedData();
            if (data == null)
                return;
            // The unit comes from the focused node's DataRow tag and only when it has a DW column;
            // otherwise Unit keeps what GetFocusedData gave it.
            DataRow row = tlListing.FocusedNode.Tag as DataRow;
            if (row != null && row.Table.Columns.Contains("DW"))
                data.Unit = row["DW"].ToString();
            // Stored before the event is raised, so handlers reading ListingData see the same
            // object that is being sent.
            this.ListingData = data;
            this.InvokeDataHandler(this, new RaldaZa.Framework.Core.EventArgs<InvokeDataObj>(new InvokeDataObj(data, this.pnlQdKind.Kind)));
        }

        /// <summary>
        /// 得到选中行的清单数据
        /// </summary>
        /// <returns></returns>
        private ListingData GetFocusedData()
        {
            // Only a focused top-level node yields data; a focused child node, an empty focus or a
            // missing list gives null and InvokeDataAction does nothing.
            if (tlListing == null || tlListing.FocusedNode == null || tlListing.FocusedNode.ParentNode != null)
            {
                return null;
            }
            TreeListNode node = tlListing.FocusedNode;
            ListingData qdz = new ListingData();
            qdz.Type = ListingData.SJLX_QD;

            // Code and name are taken from the display text of columns 0 and 1; an empty cell
            // leaves the ListingData default untouched.
            if (!string.IsNullOrEmpty(node.GetDisplayText(0))) qdz.ItemCode = node.GetDisplayText(0);
            if (!string.IsNullOrEmpty(node.GetDisplayText(1))) qdz.ItemName = node.GetDisplayText(1);
            return qdz;
        }
        
        /// <summary>
        /// 清单导航双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlListing_DoubleClick(object sender, EventArgs e)
        {
            InvokeDataAction();
        }

        private void tlListing_CustomDrawColumnHeader(object sender, DevExpress.XtraTreeList.CustomDrawColumnHeaderEventArgs e)
        {
            e.Appearance.ForeColor = Color.White;
            e.Appearance.BackColor = CXColors.QD_head;
        }

        /// <summary>
        /// 点击清单树之间处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selecting a category fills its bill rows once, rebinds the tree list with them,
            // hides the tree-list half of splitContainer2 and shows the detail half.
            TreeNode tn = tvClass.SelectedNode;
            //1、取得该节点中的标记，即分部分项对象
            selectCatalogTag = (ListtingCatalog)tn.Tag;
            //2、检查该节点是否已经绑定清单数据
            if (selectCatalogTag.ChildrenData == null)
            {
                //2.1、如果没有绑定，从字典中查找相应数据绑到本树上
                selectCatalogTag.ChildrenData = FilterDtDeTail(selectCatalogTag);
                FillDetail(tn);
            }
            
            listingNavigationManager.GetListingData(ref tlListing, selectCatalogTag.ChildrenData);
            this.splitContainer2.Panel1Collapsed = true;
            this.splitContainer2.Panel2Collapsed = false;
            QdHelper.float2tln(tlListing.Nodes);
            // Only a catalog tagged with a DataRow fills the tabs; any other tag clears the rule
            // and feature text and unbinds both grids.
            if (selectCatalogTag.Tag is DataRow)
            {
                // This text is provisional: BindRule clears rtxRule and refills it from
                // Building_Classify_t, and BindProperties replaces rtxProperty whenever a bill
                // node is focused.
                rtxRule.Text = FormatRTXText(((DataRow)selectCatalogTag.Tag)["RULE"].ToString());
                rtxProperty.Text = FormatRTXText(((DataRow)selectCatalogTag.Tag)["FYITEMS_T"].ToString());
                BindWorks();
                BindRation();
                BindRule();
                BindProperties();
                // Column fonts are reapplied with the stored size after the grids have been
                // refilled.
                SetFontSize(FontSize);
                // Both grids share the form's context menu.
                grdWorkContent.ContextMenuStrip = this.ContextMenuStrip;
                grdRation.ContextMenuStrip = this.ContextMenuStrip;
            }
            else
            {
                rtxRule.Text = "";
                rtxProperty.Text = "";
                grdRation.DataSource = null;
                grdWorkContent.DataSource = null;
            }
            // Pending window messages are processed so the collapsed panels and rebound list
            // repaint before the flags are reset.
            Application.DoEvents();
            this.splitContainer2.Panel2Collapsed = false;
            _evlock = 0;
        }

        /// <summary>
        /// 条件选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvClass_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        private void tvClass_Leave(object sender, EventArgs e)
        {
            // With an empty category table the detail half is hidden; otherwise the tree-list half
            // is collapsed and the detail half stays.
            this.splitContainer2.Panel2Collapsed = this.dtClass.Rows.Count == 0;
            if (!splitContainer2.Panel2Collapsed)
                splitContainer2.Panel1Collapsed = true;
        }

        /// <summary>
        /// 填充清单数据
        /// </summary>
        /// <param name="tn"></param>
        private void FillDetail(TreeNode tn)
        {
            if (((ListtingCatalog)tn.Tag).ChildrenData == null) return;
        }

        /// <summary>
        /// 显示工程量计算规则
        /// </summary>
        private void BindRule()
        {
            // The rule text is looked up by the selected category's caption with spaces and dashes
            // removed, e.g. "01 02-03" becomes "010203" and is matched against layerseq; without a
            // focused DataRow bill the box stays empty.
            rtxRule.Text = "";
            if (tlListing.FocusedNode != null && tlListing.FocusedNode.Tag is DataRow)
            {
                string code = this.tvClass.SelectedNode == null ? string.Empty : this.tvClass.SelectedNode.Text.Replace(" ", "").Replace("-", "");

                rtxRule.Text = "";
                DataTable dtRule = _workspace.ExecuteDataTable("Select RULE from Building_Classify_t where layerseq='" + code.Replace("'", "''") + "'");
                if (dtRule.Rows.Count > 0)
                {
                    rtxRule.Text = dtRule.Rows[0]["rule"].ToString();
                }
            }

            return;
        }

        #region 工程编辑语句、提取标记语句等代码
        /// <summary>
        /// 读取构件属性
        /// </summary>
        private void BindProperties()
        {
            // With no focused node the feature text is left as it was; a non-DataRow node clears
            // it.
            if (tlListing.FocusedNode == null)
                return;

            if (tlListing.FocusedNode.Tag is DataRow)
            {
                DataRow row = (DataRow)tlListing.FocusedNode.Tag;
                rtxProperty.Text = GetListingProperties(row["XH"].ToString());
            }
            else
            {
                rtxProperty.Text = "";
            }
        }

        /// <summary>
        /// 工作内容
        /// </summary>
        /// <param name="listingID"></param>
        /// <returns></returns>
        private string GetWorkContent(string listingID)
        {
            // Only the first work-content row by DISPLAYORDER is returned, joined with "#@#@#" in
            // the order XH, ID, GZNR, GZLB, the order BindWorks splits in; no row, or a null table
            // through the null-conditional chain, gives an empty string.
            string id = (listingID ?? string.Empty).Replace("'", "''");
            string sql = $"select GCGZ.ID, GZNR, GZLB, XH  from  gclgzms  , GCLGZMS_WORK GCGZ where QDID = '{id}' AND GCGZ.ID=GCLGZMS.GCLGZMSWORKID ORDER BY DISPLAYORDER";
            var row = _workspace.ExecuteDataTable(sql)?.Rows?.Cast<DataRow>()?.FirstOrDefault();
            if (row == null) return String.Empty;
            
            return row["XH"] + "#@#@#" + row["ID"] + "#@#@#" + row["GZNR"] + "#@#@#" + row["GZLB"];
        }

        /// <summary>
        /// 格式化工程特征
        /// </summary>
        /// <param name="listingID"></param>
        /// <returns></returns>
        private string GetListingProperties(string listingID)
        {
            // The bill id is passed as a parameter, not spliced into the SQL; the SqliteAccess is
            // disposed by the using block.
            string sql = "SELECT PRO_Name FROM INF_QdUnitProperty WHERE qdid = @qdid";
            using (var sqliteAccess = new SqliteAccess(_workspace.IndividualPriceFileProvider))
            {
                List<string> list = new List<string>();
                foreach (DataRow row in sqliteAccess.ExecuteDataTable(SqliteAccess.OpenMode.ReadWrite, sql.ToString(), new SQLiteParameter[] { new SQLiteParameter
                {
                    DbType = DbType.AnsiString,
                    Direction = ParameterDirection.Input,
                    ParameterName = "@qdid",
                    Value = listingID
                }}).Rows)
                {
                    // Empty names are dropped and each kept name gets a trailing period, so rows
                    // "A", "", "B" give "A.\r\nB.".
                    if (!string.IsNullOrEmpty(row[0].ToString()))
                        list.Add($"{row[0]}.");
                }
                return String.Join("\r\n", list);
            }
        }

        private void BillNavigationFrm_Load(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// 设置清单树节点显示的内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlListing_GetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
        }

        /// <summary>
        /// 重写鼠标点击事件，技术人员取消清单树一级节点的动态加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseEventHandler(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = tlListing.CalcHitInfo(e.Location);
            //节点项为null： 点到为树框了
            if (hitInfo.Node != null)
            {
                //取消一级节点的动态加载；
                if (hitInfo.Node.Tag == null) return;
                if (((DataRow)hitInfo.Node.Tag)["PARENTID"] == null || ((DataRow)hitInfo.Node.Tag)["PARENTID"] == System.DBNull.Value || ((int)((DataRow)hitInfo.Node.Tag)["PARENTID"]) == -1)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// 设置字体大小
        /// </summary>
        /// <param name="size"></param>
        public void SetFontSize(int size)
        {
            // The size is stored so tvClass_AfterSelect can reapply it; only the first two
            // work-content columns and the first three ration columns get the new font, keeping
            // each grid's font family.
            FontSize = size;
            if (this.grdWorkContent.Columns.Count > 0)
            {
                this.grdWorkContent.Columns[0].DefaultCellStyle.Font = new Font(this.grdWorkContent.Font.Name, size);
                this.grdWorkContent.Columns[1].DefaultCellStyle.Font = new Font(this.grdWorkContent.Font.Name, size);
            }
            if (this.grdRation.Columns.Count > 0)
            {
                this.grdRation.Columns[0].DefaultCellStyle.Font = new Font(this.grdRation.Font.Name, size);
                this.grdRation.Columns[1].DefaultCellStyle.Font = new Font(this.grdRation.Font.Name, size);
                this.grdRation.Columns[2].DefaultCellStyle.Font = new Font(this.grdRation.Font.Name, size);
            }
        }

        /// <summary>
        /// 工作内容还是名称
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private string GetListingZy(TreeNode node)
        {
            // Returns "zy" only when ForecastProject_t splits on ';' into at least four parts that
            // all equal the first part and that part is not "ZY0000"; "ZY01;ZY01;ZY01;ZY01" gives
            // "zy", while "ZY01;ZY01;ZY01;" gives "gc" because the trailing ';' adds an empty
            // fourth part.
            if (node.Tag is DataRow)
            {
                string gz = string.Empty;
                string[] gzLabel = _workspace.ExecuteScalar("SELECT ForecastProject_t FROM Quota_Classify_t WHERE QDBH=? ", new object[] { node.Text }).ToString().Split(new char[] { ';' });
                if (gzLabel.Length < 4) return "gc";//清单properties里不标记;时
                foreach (string s in gzLabel)
                {
                    if (gz == string.Empty) gz = s;
                    else if (gz != "ZY0000" && gz != s) return "gc";
                }
                if (gz == "ZY0000") return "gc";
                return "zy";
            }
            return "gc";
        }

        /// <summary>
        /// 刷新数据动作
        /// </summary>
        public void RefreshData()
        {
            // _manager must already exist; SetDataSource creates it before calling here.
            dtClass = _manager.QueryClassData(QdBh);
            dtDeTail = _manager.QueryDetailData(QdBh, SpecialtyName);

            // Matching rows are first collected into an array, so removing them does not alter the
            // collection being looped over; the removed categories never appear in the tree.
            DataRow[] rows = dtClass.Select("LAYERSEQ='0101' or categorycode = '010101'");
            if (rows != null && rows.Length > 0)
            {
                foreach (DataRow row in rows)
                {
                    dtClass.Rows.Remove(row);
                }
            }
        }
        #region 工作内容相关
        /// <summary>
        /// 工作内容
        /// </summary>
        private void BindWorks()
        {
            // With no focused node the grid keeps its previous rows; otherwise it is cleared and
            // gets at most one row, or one blank row for a non-DataRow node.
            if (tlListing.FocusedNode == null)
                return;

            this.grdWorkContent.Rows.Clear();
            if (tlListing.FocusedNode.Tag is DataRow)
            {
                DataRow row = (DataRow)tlListing.FocusedNode.Tag;
                string gzContent = GetWorkContent(row["XH"].ToString());
                if (!string.IsNullOrEmpty(gzContent))
                {
                    // Parts follow GetWorkContent's order [0] XH, [1] ID, [2] GZNR, [3] GZLB, and
                    // the grid receives them as XH, GZNR, ID, GZLB.
                    string[] gzcontent = gzContent.Split(new string[] { "#@#@#" }, StringSplitOptions.None);
                    this.grdWorkContent.Rows.Add(gzcontent[0].TrimStart(), gzcontent[2].Trim(), gzcontent[1], gzcontent[3]);
                }
            }
            else
            {
                this.grdWorkContent.Rows.Add("", "", "", "");
            }
            this.grdWorkContent.ClearSelection();
        }

        /// <summary>
        /// 生成定额
        /// </summary>
        private void BindRation()
        {
            if (tlListing.FocusedNode == null)
            {
                return;
            }

            if (tlListing.FocusedNode.Tag is DataRow)
            {
            }
            else
            {
                this.grdRation.Rows.Clear();
            }
            this.grdRation.ClearSelection();
        }

        /// <summary>
        /// 工作内容选择变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdWorkContent_SelectionChanged(object sender, EventArgs e)
        {
            if (this.grdWorkContent.SelectedRows.Count == 0) return;
        }

        /// <summary>
        /// 清单树的种类
        /// </summary>
        public InvokeDataActionKind Kind
        {
            // Always reports the bill kind, whatever the kind panels show.
            get
            {
                return InvokeDataActionKind.Qd;
            }
        }
        #endregion
       
        /// <summary>
        /// 双击定额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdRation_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 功能描述： 点击Tree节点使光标停在鼠标焦点所在位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlListing_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Links a focused bill back to the category tree: its XH cell is matched against the
            // catalog tags of the direct children of the last root node, and a match selects that
            // category.
            TreeNode tn = null;
            if (tlListing.FocusedNode != null)
            {
                // Convert.ToInt32 turns a null cell into 0, which matches no int tag; a DBNull
                // cell throws.
                int bh = Convert.ToInt32(tlListing.FocusedNode["XH"]);
                foreach (TreeNode node in tvClass.Nodes[this.tvClass.Nodes.Count - 1].Nodes)
                {
                    // Equals on the boxed tag compares values, so only an int tag equal to the
                    // bill's XH matches; a DataRow tag never does.
                    if (((ListtingCatalog)node.Tag).Tag.Equals(bh))
                    {
                        // The node is fetched again at its own top-left corner; selecting it below
                        // raises tvClass_AfterSelect, which rebinds the tree list.
                        System.Drawing.Point p = new System.Drawing.Point(node.Bounds.X, node.Bounds.Y);
                        tn = tvClass.GetNodeAt(p);
                        break;
                    }
                }
                if (tn != null)
                {
                    this.tvClass.SelectedNode = tn;
                    this.tlListing.FocusedNode.Selected = false;
                }
            }
        }

        #region 搜索

        /// <summary>
        /// 搜索词变化时触发搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            string text = this.txtSearch.Text;
            // Empty text and the placeholder are ignored, so clearing the box in Enter or
            // restoring the placeholder in Leave starts no search.
            if (text.Length == 0 || text == "请输入需要查找的编码")
            {
                return;
            }
            this.txtSearch.Width = 200;
            this.txtSearch.ForeColor = Color.Black;
            this.LocationListing(text);
        }

        private void txtSearch_Enter(object sender, EventArgs e)
        {
            this.txtSearch.Width = 200;
            this.txtSearch.ForeColor = Color.Black;
            // Clearing the placeholder raises TextChanged with empty text, which returns at once.
            if (this.txtSearch.Text == "请输入需要查找的编码")
            {
                this.txtSearch.Text = "";
            }
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
            // The placeholder comes back only for an empty box, in grey and at the narrow 80-pixel
            // width.
            if (this.txtSearch.Text.Length == 0)
            {
                this.txtSearch.Text = "请输入需要查找的编码";
                this.txtSearch.ForeColor = Color.Gray;
                this.txtSearch.Width = 80;
                return;
            }
        }

        /// <summary>
        /// 是否找到
        /// </summary>
        private bool _canFind;

        /// <summary>
        /// Searches below the first root with the trimmed text; any exception is swallowed and
        /// _canFind stays false.
        /// </summary>
        public void LocationListing(string bh)
        {
            _canFind = false;
            try
            {
                TreeNodeCollection nodes = tvClass.Nodes;
                if (nodes.Count > 0)
                {
                    TreeNode node = nodes[0];
                    FindNode(bh.Trim(), node.Nodes);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 找节点
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="nodes"></param>
        public void FindNode(string bh, TreeNodeCollection nodes)
        {
            // Depth-first search in tree order that stops at the first node whose caption contains
            // bh with a case-sensitive match; a matching parent wins before its children are
            // visited, e.g. "0102" stops at "010203…" rather than its children.
            bool finded = false;

            // The delegate variable is declared before it is assigned so the anonymous method can
            // call itself for child collections.
            Action<TreeNodeCollection> action = default(Action<TreeNodeCollection>);

            action = delegate(TreeNodeCollection regNodes)
            {
                if (finded) return;
                foreach (TreeNode node in regNodes)
                {
                    string text = node.Text;
                    if (text.Contains(bh))
                    {
                        // Selecting the match raises tvClass_AfterSelect, which loads and shows
                        // that category's bills.
                        tvClass.SelectedNode = node;
                        this._canFind = true;

                        // Ancestors are opened first, then the match itself when it has children,
                        // and EnsureVisible scrolls it into view.
                        ExpandNode(node);

                        if (node.Nodes.Count > 0)
                        {
                            node.Expand();
                        }

                        node.EnsureVisible();

                        finded = true;
                        break;
                    }
                    else
                    {
                        if (node.Nodes.Count > 0)
                        {
                            action(node.Nodes);
                            // The shared flag lets every level of the recursion stop once a match
                            // has been handled.
                            if (finded) break;
                        }
                    }
                }

            };
            action(nodes);
        }

        #endregion
        /// <summary>
        /// 控制显示的页数-隐藏
        /// </summary>
        public void HidePnlDetail()
        {
            // Collapses the detail half of splitContainer2, the half holding the tabs.
            this.splitContainer2.Panel2Collapsed = true;
        }

        #region 修改的方法

        private void grdRation_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // A row whose second cell starts with the prefix is painted grey; every other row is
            // set back to white, and Convert.ToString makes an empty cell compare as "".
            if (Convert.ToString(this.grdRation.Rows[e.RowIndex].Cells[1].Value).StartsWith(GlobalConstants.WorkInfo.INDIVIDUAL_MATERIAL_QBH_PREFIX))
            {
                this.grdRation.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(200, 200, 200);
            }
            else
            {
                this.grdRation.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
            }
        }

        #endregion

        #region 对工程预览页面的右键菜单的一些操作

        private void contextMenuStripOfListing_Opening(object sender, CancelEventArgs e)
        {
        }
        /// <summary>
        /// 另存为，对分部分项的工作内容，项目特征进行另存
        /// 导出XML格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 另存为XMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a selected category tagged with a DataRow the export returns before any
            // dialog opens; its XH drives the lookups below.
            TreeNode td = tvClass.SelectedNode;
            ListtingCatalog catalog = td == null ? null : td.Tag as ListtingCatalog;
            DataRow tagRow = catalog == null ? null : catalog.Tag as DataRow;
            if (tagRow == null) return;
            var xh = tagRow["XH"].ToString();

            SaveFileDialog savefiledialog = new SaveFileDialog();

            savefiledialog.Filter = "xml文件(*.xml)|*.xml";
            if (savefiledialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // All fee-item rows are read and filtered in memory against QdBh.
                DataTable dt = _workspace.ExecuteDataTable("SELECT *FROM QT_FYItems");

                XElement doc = new XElement(QDCommon.QDConstants.FYITEMS);
                XElement doc1 = new XElement(QDCommon.QDConstants.FYITEMS);
                
                if (dt.Rows.Count > 0)
                {

                    foreach (DataRow row in dt.Rows)
                    {
                        if (row["QDID"].ToString() == QdBh)
                        {
                            XElement Item = new XElement(QDCommon.QDConstants.FYITEM);
                            XElement ItemValue = new XElement(QDCommon.QDConstants.FYITEMVALUE);

                            Item.SetAttributeValue("PRO_NAME", row["PRO_NAME"].ToString());
                            
                            // The bill to read features for is COMPLEMENTQDID when not null,
                            // otherwise QDID, of the gclgzms row with this XH.
                            var relationQdbh = _workspace.ExecuteScalar("select IFNULL(COMPLEMENTQDID, QDID)  from gclgzms where XH = ?", new object[] { xh });
                            // PROIDs holds a comma-separated id list; each id gives one value
                            // lookup for the current property name.
                            var tlist = _workspace.ExecuteScalar("select PROIDs from XM_QdRelationPro where QDBH = ?", new object[] { Convert.ToString(relationQdbh) }).ToString().Split(',');
                            foreach (string s in tlist)
                            {   
                                ItemValue.SetValue(_workspace.ExecuteScalar("select PRO_VALUE  from  XM_ProValue where ProID = ? and pro_name = ?", new object[] { s, row["PRO_NAME"].ToString() }).ToString());
                                Item.Add(ItemValue);
                                doc.Add(Item);
                            }      
                        }
                    }
                }
                doc.Add(doc1);
                // Builds the second document from the whole GCLGZMS_WORK table, taking the
                // children of the SheetGCGZ element produced by ToXmlElement.
                XElement gzlDoc = new XElement("GZLHC", new XElement(XmlConstants.SheetGCGZ));
                DataTable gztable = _workspace.ExecuteDataTable("SELECT ID, XH, QDID, GZNR, GZLB FROM GCLGZMS_WORK ;");
                XElement gztableele = gztable.ToXmlElement("GZLHC");
                gzlDoc.Element(XmlConstants.SheetGCGZ).ReplaceNodes(gztableele.Element(XmlConstants.SheetGCGZ).Nodes());

                XElement gzlDoc2 = new XElement("QDGZH", new XElement(XmlConstants.WORKSCONTENT));
                // The scalar is the first column of the last matching row by ROWID; it is parsed
                // as XML, null gives <null/>, and text that is not well-formed XML falls back to
                // an empty null element.
                object workscontent = _workspace.ExecuteScalar("select XH, QDID, GZNR, GZLB, DISPLAYORDER from GCLGZMS_WORK gcgz, GCLGZMS gcms where gc" +
                            "gz.ID = gcms.GCLGZMSWORKID and gcms.XH = ? order by gcgz.ROWID desc limit 1;", new object[] { xh });
                XElement workscontentele;
                try
                {
                    workscontentele = XElement.Parse(workscontent == null ? "<null/>" : workscontent.ToString());
                }
                catch (System.Xml.XmlException)
                {
                    workscontentele = new XElement("null");
                }

                gzlDoc2.Element(XmlConstants.WORKSCONTENT).ReplaceNodes(workscontentele);

                // The version is written only into roots that have a DBVERSION child; the
                // null-conditional skips the others.
                doc.Element(XmlConstants.DBVERSION)?.ReplaceNodes(_workspace.DBVersion());
                gzlDoc.Element(XmlConstants.DBVERSION)?.ReplaceNodes(_workspace.DBVersion());
                gzlDoc2.Element(XmlConstants.DBVERSION)?.ReplaceNodes(_workspace.DBVersion());
                doc.SetAttributeValue(XmlConstants.WORKNAME, _workspace.ProjectInfomation.WorkName);
                doc.SetAttributeValue(XmlConstants.BILLNAME, "xmtz");
                gzlDoc.SetAttributeValue(XmlConstants.WORKNAME, _workspace.ProjectInfomation.WorkName);
                gzlDoc.SetAttributeValue(XmlConstants.BILLNAME, "gzlScan");
                gzlDoc2.SetAttributeValue(XmlConstants.WORKNAME, _workspace.ProjectInfomation.WorkName);
                gzlDoc2.SetAttributeValue(XmlConstants.BILLNAME, "gzlScan");
                // Three files are written to one folder: the chosen name, then "GZLHC" and "QDGZH"
                // prefixed to it, so dir\a.xml also yields dir\GZLHCa.xml and dir\QDGZHa.xml.
                var fn = savefiledialog.FileName;
                doc.WriteXMlDocEx(fn, FileOption.Create);

                string dir = Path.GetDirectoryName(fn);
                string name = Path.GetFileName(fn);
                fn = Path.Combine(dir, "GZLHC" + name);
                gzlDoc.WriteXMlDocEx(fn, FileOption.Create);
                fn = Path.Combine(dir, "QDGZH" + name);
                gzlDoc2.WriteXMlDocEx(fn, FileOption.Create);
                return;

            }
        }

        /// <summary>
        /// 生成新的工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 生成清单工程toolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }


        #endregion

        /// <summary>
        /// 系数1.1的操作
        /// </summary>
        private void ckbXmtzHs2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // When checked, each xmtz bill that has a property named 地面工程费 or 地下工程费 gets
                // DFRGFY and XMHJ replaced by PRO_VALUE-weighted averages of DE and HJAMT, e.g. DE
                // 100 with weight 3 and DE 200 with weight 1 give (300+200)/4 = 125.
                if (ckbXmtzHs2.Checked)
                {
                    _workspace.IndividualPriceFileProvider.ExecuteNonQuery(
                        string.Format(@"
UPDATE xmtz
SET DFRGFY = CASE WHEN (SELECT Count(*) FROM INF_QdUnitProperty WHERE QDID=xmtz.QDBH) > 0 THEN (
                        (SELECT Sum(DE * Cast(PRO_VALUE AS DECIMAL(32, 8)) * 1.0) / Sum(Cast(PRO_VALUE AS DECIMAL(32, 8))) FROM INF_QdUnitProperty where qdid = xmtz.QDBH)
                    ) ELSE DFRGFY END,
    XMHJ = CASE WHEN (SELECT Count(*) FROM INF_QdUnitProperty WHERE QDID=xmtz.QDBH) > 0 THEN (
                        (SELECT Sum(HJAMT * Cast(PRO_VALUE AS DECIMAL(32, 8)) * 1.0) / Sum(Cast(PRO_VALUE AS DECIMAL(32, 8))) FROM INF_QdUnitProperty where qdid = xmtz.QDBH)
                    ) ELSE XMHJ END
where xmtz.qdbh in (
    select qdid from INF_QdUnitProperty WHERE (PRO_Name='地面工程费' or PRO_Name='地下工程费'));", "AutoUpdate")
                    );
                }
                else
                {
                    // When unchecked, the stored flags are read again; if any row still holds
                    // "1.1" the box is re-checked, which raises this handler again with Checked
                    // true.
                    ckbXmtzHs2CheckState();
                }

                string qdbh = (QdBh ?? string.Empty).Replace("'", "''");
                // The coefficient flag is written as "1.1" or "1.0" to match the box, for the work
                // rows of the current bill.
                _workspace.IndividualPriceFileProvider.ExecuteNonQuery($"UPDATE gclgzms_work SET XMHSFS='{(ckbXmtzHs2.Checked ? "1.1" : "1.0")}' where GCLGZMSWORKID in (SELECT ID FROM GCLGZMS_WORK gcgz inner join gclgzms gcms on gcgz.ID = gcms.GCLGZMSWORKID WHERE QDID = '{qdbh}');", "AutoUpdate");

                // An open scattered-bill form is refreshed so it shows the new coefficient.
                var frm = BulidScatteredBillForm.GetForm();
                if (frm != null)
                {
                    frm.binddgHsAndRe();
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the box keeps the state the user gave it.
                _workspace.RecordSystemLog("设置发生错误 " + ex.Message);
            }
        }

        /// <summary>
        /// Can only check the box, never clear it: a single "1.1" row for the current bill is
        /// enough, and the change raises ckbXmtzHs2_CheckedChanged.
        /// </summary>
        public void ckbXmtzHs2CheckState()
        {
            string qdbh = (QdBh ?? string.Empty).Replace("'", "''");
            DataTable dtCount = _workspace.ExecuteDataTable($"SELECT XMHSFS FROM GCLGZMS_WORK gcgz inner join gclgzms gcms on gcgz.ID = gcms.GCLGZMSWORKID WHERE QDID = '{qdbh}'");
            foreach (DataRow dr in dtCount.Rows)
            {
                if (Convert.ToString(dr[0]) == "1.1") ckbXmtzHs2.Checked = true;
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container before the base form releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView tvClass;
        private System.Windows.Forms.Panel pnlDetail;
        private System.Windows.Forms.TextBox txtSearch;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBind5;
        private InvokeDataActionKindPanle pnlQdKind;
        private System.Windows.Forms.TabControl tabListing;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView grdWorkContent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWorkXh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWorkNr;
        public System.Windows.Forms.DataGridView grdRation;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RichTextBox rtxRule;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.RichTextBox rtxProperty;
        private InvokeDataActionKindPanle PnlZykind;
        private DevExpress.XtraTreeList.TreeList tlListing;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colMc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBH;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDW;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer pnlLeft;
        private System.Windows.Forms.DataGridViewTextBoxColumn BH;
        private System.Windows.Forms.DataGridViewTextBoxColumn MC;
        private System.Windows.Forms.DataGridViewTextBoxColumn DW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDQ;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripOfListing;
        private System.Windows.Forms.ToolStripMenuItem 另存为XMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 生成清单工程toolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox ckbXmtzHs2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBz;

        /// <summary>
        /// Left pane stacks the search box, the two kind panels and the category tree; the right
        /// splitContainer2 holds the bill tree list in Panel1 and the detail tabs in Panel2. The
        /// tree-list columns bind to the fields BH, MC, DW, DQ and BZ. Every event handler in this
        /// form is wired here, MouseDown included.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlLeft = new System.Windows.Forms.SplitContainer();
            this.tvClass = new System.Windows.Forms.TreeView();
            this.pnlQdKind = new InvokeDataActionKindPanle();
            this.PnlZykind = new InvokeDataActionKindPanle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tlListing = new DevExpress.XtraTreeList.TreeList();
            this.treeListBind5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.colBH = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colMc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDW = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDQ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colBz = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.contextMenuStripOfListing = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.另存为XMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.生成清单工程toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDetail = new System.Windows.Forms.Panel();
            this.tabListing = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdWorkContent = new System.Windows.Forms.DataGridView();
            this.colWorkXh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWorkNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grdRation = new System.Windows.Forms.DataGridView();
            this.BH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.rtxRule = new System.Windows.Forms.RichTextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.rtxProperty = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ckbXmtzHs2 = new System.Windows.Forms.CheckBox();
            this.pnlLeft.Panel1.SuspendLayout();
            this.pnlLeft.Panel2.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlListing)).BeginInit();
            this.contextMenuStripOfListing.SuspendLayout();
            this.pnlDetail.SuspendLayout();
            this.tabListing.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRation)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Panel1.Controls.Add(this.tvClass);
            this.pnlLeft.Panel1.Controls.Add(this.pnlQdKind);
            this.pnlLeft.Panel1.Controls.Add(this.PnlZykind);
            this.pnlLeft.Panel1.Controls.Add(this.panel1);
            this.pnlLeft.Panel2.Controls.Add(this.splitContainer2);
            this.pnlLeft.Size = new System.Drawing.Size(900, 600);
            this.pnlLeft.SplitterDistance = 240;
            this.pnlLeft.TabIndex = 0;
            // 
            // tvClass
            // 
            this.tvClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvClass.HideSelection = false;
            this.tvClass.Name = "tvClass";
            this.tvClass.TabIndex = 3;
            this.tvClass.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvClass_BeforeSelect);
            this.tvClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvClass_AfterSelect);
            this.tvClass.Leave += new System.EventHandler(this.tvClass_Leave);
            // 
            // pnlQdKind
            // 
            this.pnlQdKind.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQdKind.Name = "pnlQdKind";
            this.pnlQdKind.Height = 30;
            this.pnlQdKind.TabIndex = 2;
            // 
            // PnlZykind
            // 
            this.PnlZykind.Dock = System.Windows.Forms.DockStyle.Top;
            this.PnlZykind.Name = "PnlZykind";
            this.PnlZykind.Height = 30;
            this.PnlZykind.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Height = 28;
            this.panel1.TabIndex = 0;
            // 
            // txtSearch
            // 
            this.txtSearch.ForeColor = System.Drawing.Color.Gray;
            this.txtSearch.Location = new System.Drawing.Point(3, 3);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(80, 21);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.Text = "请输入需要查找的编码";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tlListing);
            this.splitContainer2.Panel2.Controls.Add(this.pnlDetail);
            this.splitContainer2.SplitterDistance = 300;
            this.splitContainer2.TabIndex = 0;
            // 
            // tlListing
            // 
            this.tlListing.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.treeListBind5});
            this.tlListing.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colBH,
            this.colMc,
            this.colDW,
            this.colDQ,
            this.colBz});
            this.tlListing.ContextMenuStrip = this.contextMenuStripOfListing;
            this.tlListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlListing.Name = "tlListing";
            this.tlListing.OptionsBehavior.Editable = false;
            this.tlListing.TabIndex = 0;
            this.tlListing.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.tlListing_CustomDrawNodeIndicator);
            this.tlListing.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.tlListing_CustomDrawColumnHeader);
            this.tlListing.GetNodeDisplayValue += new DevExpress.XtraTreeList.GetNodeDisplayValueEventHandler(this.tlListing_GetNodeDisplayValue);
            this.tlListing.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlListing_FocusedNodeChanged);
            this.tlListing.DoubleClick += new System.EventHandler(this.tlListing_DoubleClick);
            this.tlListing.MouseDown += this.MouseEventHandler;
            // 
            // treeListBind5
            // 
            this.treeListBind5.Caption = "清单";
            this.treeListBind5.Columns.Add(this.colBH);
            this.treeListBind5.Columns.Add(this.colMc);
            this.treeListBind5.Columns.Add(this.colDW);
            this.treeListBind5.Columns.Add(this.colDQ);
            this.treeListBind5.Columns.Add(this.colBz);
            this.treeListBind5.Name = "treeListBind5";
            // 
            // colBH
            // 
            this.colBH.Caption = "编码";
            this.colBH.FieldName = "BH";
            this.colBH.Name = "colBH";
            this.colBH.Visible = true;
            this.colBH.VisibleIndex = 0;
            this.colBH.Width = 120;
            // 
            // colMc
            // 
            this.colMc.Caption = "名称";
            this.colMc.FieldName = "MC";
            this.colMc.Name = "colMc";
            this.colMc.Visible = true;
            this.colMc.VisibleIndex = 1;
            this.colMc.Width = 200;
            // 
            // colDW
            // 
            this.colDW.Caption = "单位";
            this.colDW.FieldName = "DW";
            this.colDW.Name = "colDW";
            this.colDW.Visible = true;
            this.colDW.VisibleIndex = 2;
            this.colDW.Width = 60;
            // 
            // colDQ
            // 
            this.colDQ.Caption = "地区";
            this.colDQ.FieldName = "DQ";
            this.colDQ.Name = "colDQ";
            this.colDQ.Visible = true;
            this.colDQ.VisibleIndex = 3;
            this.colDQ.Width = 60;
            // 
            // colBz
            // 
            this.colBz.Caption = "备注";
            this.colBz.FieldName = "BZ";
            this.colBz.Name = "colBz";
            this.colBz.Visible = true;
            this.colBz.VisibleIndex = 4;
            this.colBz.Width = 100;
            // 
            // contextMenuStripOfListing
            // 
            this.contextMenuStripOfListing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.另存为XMLToolStripMenuItem,
            this.生成清单工程toolStripMenuItem});
            this.contextMenuStripOfListing.Name = "contextMenuStripOfListing";
            this.contextMenuStripOfListing.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripOfListing_Opening);
            // 
            // 另存为XMLToolStripMenuItem
            // 
            this.另存为XMLToolStripMenuItem.Name = "另存为XMLToolStripMenuItem";
            this.另存为XMLToolStripMenuItem.Text = "另存为XML";
            this.另存为XMLToolStripMenuItem.Click += new System.EventHandler(this.另存为XMLToolStripMenuItem_Click);
            // 
            // 生成清单工程toolStripMenuItem
            // 
            this.生成清单工程toolStripMenuItem.Name = "生成清单工程toolStripMenuItem";
            this.生成清单工程toolStripMenuItem.Text = "生成清单工程";
            this.生成清单工程toolStripMenuItem.Click += new System.EventHandler(this.生成清单工程toolStripMenuItem_Click);
            // 
            // pnlDetail
            // 
            this.pnlDetail.Controls.Add(this.tabListing);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDetail.Name = "pnlDetail";
            this.pnlDetail.TabIndex = 0;
            // 
            // tabListing
            // 
            this.tabListing.Controls.Add(this.tabPage1);
            this.tabListing.Controls.Add(this.tabPage2);
            this.tabListing.Controls.Add(this.tabPage3);
            this.tabListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabListing.Name = "tabListing";
            this.tabListing.SelectedIndex = 0;
            this.tabListing.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "工作内容";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.grdWorkContent);
            this.splitContainer1.Panel2.Controls.Add(this.grdRation);
            this.splitContainer1.TabIndex = 0;
            // 
            // grdWorkContent
            // 
            this.grdWorkContent.AllowUserToAddRows = false;
            this.grdWorkContent.AllowUserToDeleteRows = false;
            this.grdWorkContent.BackgroundColor = System.Drawing.Color.White;
            this.grdWorkContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdWorkContent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colWorkXh,
            this.colWorkNr});
            this.grdWorkContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdWorkContent.Name = "grdWorkContent";
            this.grdWorkContent.ReadOnly = true;
            this.grdWorkContent.RowHeadersVisible = false;
            this.grdWorkContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdWorkContent.TabIndex = 0;
            this.grdWorkContent.SelectionChanged += new System.EventHandler(this.grdWorkContent_SelectionChanged);
            // 
            // colWorkXh
            // 
            this.colWorkXh.HeaderText = "序号";
            this.colWorkXh.Name = "colWorkXh";
            this.colWorkXh.ReadOnly = true;
            this.colWorkXh.Width = 50;
            // 
            // colWorkNr
            // 
            this.colWorkNr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colWorkNr.HeaderText = "工作内容";
            this.colWorkNr.Name = "colWorkNr";
            this.colWorkNr.ReadOnly = true;
            // 
            // grdRation
            // 
            this.grdRation.AllowUserToAddRows = false;
            this.grdRation.AllowUserToDeleteRows = false;
            this.grdRation.BackgroundColor = System.Drawing.Color.White;
            this.grdRation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BH,
            this.MC,
            this.DW});
            this.grdRation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRation.Name = "grdRation";
            this.grdRation.ReadOnly = true;
            this.grdRation.RowHeadersVisible = false;
            this.grdRation.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdRation.TabIndex = 0;
            this.grdRation.DoubleClick += new System.EventHandler(this.grdRation_DoubleClick);
            this.grdRation.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.grdRation_RowPrePaint);
            // 
            // BH
            // 
            this.BH.HeaderText = "定额编号";
            this.BH.Name = "BH";
            this.BH.ReadOnly = true;
            this.BH.Width = 100;
            // 
            // MC
            // 
            this.MC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.MC.HeaderText = "名称";
            this.MC.Name = "MC";
            this.MC.ReadOnly = true;
            // 
            // DW
            // 
            this.DW.HeaderText = "单位";
            this.DW.Name = "DW";
            this.DW.ReadOnly = true;
            this.DW.Width = 60;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.rtxRule);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "计算规则";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // rtxRule
            // 
            this.rtxRule.BackColor = System.Drawing.Color.White;
            this.rtxRule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxRule.Name = "rtxRule";
            this.rtxRule.ReadOnly = true;
            this.rtxRule.TabIndex = 0;
            this.rtxRule.Text = "";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.rtxProperty);
            this.tabPage3.Controls.Add(this.panel2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "项目特征";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // rtxProperty
            // 
            this.rtxProperty.BackColor = System.Drawing.Color.White;
            this.rtxProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxProperty.Name = "rtxProperty";
            this.rtxProperty.ReadOnly = true;
            this.rtxProperty.TabIndex = 1;
            this.rtxProperty.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ckbXmtzHs2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Height = 26;
            this.panel2.TabIndex = 0;
            // 
            // ckbXmtzHs2
            // 
            this.ckbXmtzHs2.AutoSize = true;
            this.ckbXmtzHs2.Location = new System.Drawing.Point(3, 4);
            this.ckbXmtzHs2.Name = "ckbXmtzHs2";
            this.ckbXmtzHs2.TabIndex = 0;
            this.ckbXmtzHs2.Text = "系数1.1";
            this.ckbXmtzHs2.UseVisualStyleBackColor = true;
            this.ckbXmtzHs2.CheckedChanged += new System.EventHandler(this.ckbXmtzHs2_CheckedChanged);
            // 
            // BillNavigationFrm
            // 
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.pnlLeft);
            this.Name = "BillNavigationFrm";
            this.Load += new System.EventHandler(this.BillNavigationFrm_Load);
            this.pnlLeft.Panel1.ResumeLayout(false);
            this.pnlLeft.Panel2.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlListing)).EndInit();
            this.contextMenuStripOfListing.ResumeLayout(false);
            this.pnlDetail.ResumeLayout(false);
            this.tabListing.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWorkContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRation)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region 宿主窗格调用的方法

        /// <summary>
        /// 规则、特征文字的显示：各行去掉首尾空白，空行不显示
        /// </summary>
        private string FormatRTXText(string text)
        {
            // CRLF is first turned into LF so one split handles both styles; lines are trimmed and
            // blank ones dropped, so "  a \r\n\r\n b\n" becomes "a\r\nb", and a lone '\r' is not
            // treated as a break.
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            return string.Join("\r\n", text.Replace("\r\n", "\n").Split('\n').Select(p => p.Trim()).Where(p => p.Length > 0));
        }

        /// <summary>
        /// 类别树：一个根节点（清单库），其下按类别表的上下级放各类别；类别节点的标记为类别序号（XH）
        /// </summary>
        private void FillClassTree()
        {
            // Rebuilds the tree from scratch: with no category table only the root remains.
            tvClass.Nodes.Clear();
            TreeNode root = tvClass.Nodes.Add(string.IsNullOrEmpty(_listingName) ? "清单" : _listingName);
            root.Tag = new ListtingCatalog(root.Text, string.Empty, null);
            if (dtClass == null)
                return;
            Action<TreeNodeCollection, int> fill = null;
            // Each row's XH becomes the parent filter for the next level: a row with XH 5 and
            // PARENTID -1 sits under the root, and a row with PARENTID 5 sits under it; XH must be
            // a boxed int or the cast throws.
            fill = delegate (TreeNodeCollection nodes, int parent)
            {
                foreach (DataRow row in dtClass.Select("PARENTID=" + parent))
                {
                    int xh = (int)row["XH"];
                    string code = row["LAYERSEQ"].ToString();
                    TreeNode node = nodes.Add(row["MC"].ToString());
                    node.ToolTipText = code;
                    node.Tag = new ListtingCatalog(node.Text, code, xh);
                    fill(node.Nodes, xh);
                }
            };
            fill(root.Nodes, -1);
            root.Expand();
        }

        /// <summary>
        /// Set to 1 once SetDataSource has finished loading; read through GetFlag.
        /// </summary>
        private int _flag;

        /// <summary>
        /// 按定额反查清单时找到的工作内容（没有时为 null）
        /// </summary>
        public object currentExpandCrtl;

        /// <summary>
        /// 读入 document 所用清单库的类别与清单，显示类别树，绑定清单树
        /// </summary>
        public void SetDataSource(RaldaZa.QD2013.Model.Document document)
        {
            // RefreshData needs a manager, so one is created from the current tables if absent;
            // Init then replaces it with one wrapping the freshly loaded tables.
            if (_manager == null)
                _manager = new ListingGuideManager(dtClass, dtDeTail);
            // Order matters: the tables must be loaded before the tree is built, and the root node
            // must exist before Init reads tvClass.Nodes[0].
            RefreshData();
            FillClassTree();
            Init();
            _flag = 1;
        }

        /// <summary>
        /// 清单列表是否显示着
        /// </summary>
        public bool GetIsExpansion()
        {
            // True while the tree-list half of splitContainer2 is shown.
            return !this.splitContainer2.Panel1Collapsed;
        }

        /// <summary>
        /// 1：数据已读入
        /// </summary>
        public int GetFlag()
        {
            // 0 until SetDataSource has completed, then 1.
            return _flag;
        }

        /// <summary>
        /// Ignores both flags and sends the focused top-level bill exactly as a double-click does.
        /// </summary>
        public override void RaiseInvokeDataEvent(bool isReplace, bool isAuto)
        {
            InvokeDataAction();
        }

        #endregion
    }
}
