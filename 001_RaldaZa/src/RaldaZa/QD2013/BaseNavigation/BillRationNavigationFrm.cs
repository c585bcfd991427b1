/*
 * Lets the user browse a listing catalogue, collect listings with their work contents, and hand
 * them to the host. Init creates a ListingNavigationManager for the given listing name, or for the
 * XmName of the first item in XmList, and builds the left class tree from its main table. Choosing
 * a class loads that class's listings into tlListing and appends them to xmList, which the lower
 * list shows. Focusing a listing fills its name, unit and ration count, rebinds the work-content
 * grid, and loads its rations into tlRation. A ration double-click or the OK button turns listings
 * into BillDetailData and passes them on through SetBillRationData. CallModel decides how the
 * chosen list is selected, deleted from, coloured and read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using RaldaZa.QD2013.DataProcess;
using DevExpress.XtraTreeList.Nodes;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using BrightIdeasSoftware;
using System.Drawing.Drawing2D;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Model.工具类;
namespace RaldaZa.QD2013.BaseNavigation
{
    public partial class BillRationNavigationFrm : BaseNavigationViewFrom
    {
        #region InitText

        /// <summary>
        /// Listing name given to the constructor. When it is blank, Init opens the first chosen
        /// item's name instead, and FillDetail captions the first column from the detail table.
        /// </summary>
        private string _listingName = null;
        private ListingNavigationManager listingNavigationManager;
        /// <summary>
        /// The chosen listings shown by lvSelectItems. FillDetail appends one item per detail row,
        /// btnDelete and btnClear remove items, and btnOK reads every item's ChildItems.
        /// </summary>
        private List<XmItem> xmList = new List<XmItem>();
        /// <summary>
        /// Starts as Gljt3. The value decides how BandSeleteItems selects a row, how btnDelete
        /// removes an item, how rows are coloured, and whose focus flag btnOK reads.
        /// </summary>
        private CallModel callModel = CallModel.Gljt3;
        public List<XmItem> XmList
        {
            get
            {
                return xmList;
            }
            set
            {
                xmList = value;
            }
        }
        public CallModel CallModel
        {
            get
            {
                return callModel;
            }
            set
            {
                callModel = value;
            }
        }

        /// <summary>
        /// A null or blank listingName makes Init use the first XmList item's name instead, so a
        /// caller that wants this must set XmList before Init runs.
        /// </summary>
        public BillRationNavigationFrm(string listingName = null)
        {
            InitializeComponent();
            _listingName = listingName;
        }
        private void UnInit()
        {
            tlListing.DataSource = null;
        }


        /// <summary>
        /// Catalogue classes from listingNavigationManager.GetMainData. A row's FBH holds the
        /// GljtId of its parent class, and rows with a null FBH are top-level classes.
        /// </summary>
        DataTable dtClass;
        /// <summary>
        /// Listings of the selected class. Every FillDetail call rebuilds this table, and it is
        /// bound to tlListing.
        /// </summary>
        DataTable dtDeTail;
        /// <summary>
        /// 初始化配置
        /// </summary>
        public override void Init()
        {
            // With no listing name, the manager is opened for the first chosen item's XmName, or
            // for an empty name when xmList is empty.
            if (string.IsNullOrWhiteSpace(_listingName))
            {
                var firstItem = xmList.FirstOrDefault();
                var first = firstItem == null ? "" : firstItem.XmName;
                listingNavigationManager = new ListingNavigationManager();
                listingNavigationManager.Init("", first);
            }
            else
            {
                listingNavigationManager = new ListingNavigationManager();
                listingNavigationManager.Init("", _listingName);
            }
            // dtClass must be loaded before GengeralClass runs, because it reads the rows from
            // this table.
            this.dtClass = listingNavigationManager.GetMainData();

            // BeginUpdate and EndUpdate keep the tree from repainting while the whole hierarchy is
            // rebuilt.
            this.tvClass.BeginUpdate();
            this.tvClass.Nodes.Clear();
            GengeralClass(this.tvClass.Nodes);
            this.tvClass.EndUpdate();

            // The first root class is loaded and selected only when the catalogue has classes.
            // With an empty table, nothing is shown until a class is picked.
            if (this.dtClass.Rows.Count > 0)
            {
                this.tvClass_AfterSelect(this.tvClass, new TreeViewEventArgs(this.tvClass.Nodes[0]));
                this.tvClass.SelectedNode = this.tvClass.Nodes[0];
            }
        }
        /// <summary>
        /// Builds the class tree recursively. The top level takes rows whose FBH is null, and each
        /// deeper level takes rows whose FBH equals the Tag (GljtId) of the node that owns the
        /// collection. For example, a row with GljtId A becomes a node tagged A, and the recursive
        /// call gives it the rows with FBH = A as children. A row whose FBH matches no existing id
        /// is never shown.
        /// </summary>
        private void GengeralClass(TreeNodeCollection nds)
        {
            DataRow[] nodes = null;

            if (nds == this.tvClass.Nodes)
            {
                nodes = this.dtClass.Select("FBH is null");
            }
            else
            {
                string bh = OwnerOf(nds).Tag.ToString();
                // Single quotes are doubled so the id fits inside the quoted literal of the
                // DataTable.Select filter. For example, O'K becomes 'O''K'.
                nodes = this.dtClass.Select("FBH = '" + bh.Replace("'", "''") + "'");
            }

            foreach (DataRow row in nodes)
            {
                TreeNode nd = new TreeNode();
                nd.Text = row[ChildDataName.GljtName].ToString();
                nd.Tag = row[ChildDataName.GljtId].ToString();
                nds.Add(nd);
                // The node is added before recursing so that OwnerOf, which searches from
                // tvClass.Nodes, can find it while its children are being gathered.
                GengeralClass(nd.Nodes);
            }
        }

        /// <summary>
        /// 类别树中子节点为 nds 的节点
        /// </summary>
        private TreeNode OwnerOf(TreeNodeCollection nds)
        {
            // Depth-first search with an explicit stack over the whole tree. Collections are
            // compared by reference, so only a node's own Nodes object matches. The root
            // collection belongs to no node, so it gives null.
            Stack<TreeNode> nodes = new Stack<TreeNode>(this.tvClass.Nodes.Cast<TreeNode>());
            while (nodes.Count > 0)
            {
                TreeNode node = nodes.Pop();
                if (node.Nodes == nds)
                {
                    return node;
                }
                foreach (TreeNode child in node.Nodes)
                {
                    nodes.Push(child);
                }
            }
            return null;
        }

        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.FillDetail(e.Node);
        }

        /// <summary>
        /// Reloads the listings of class tn. With an empty class table, the manager's detail data
        /// is taken without a class id and tn is not read; otherwise the detail for tn's Tag is
        /// used. Each detail row is also appended to xmList as an XmItem carrying only a name and a
        /// code, so the chosen list grows with every class that is shown.
        /// </summary>
        private void FillDetail(TreeNode tn)
        {
            if (dtClass.Rows.Count == 0)
            {
                dtDeTail = listingNavigationManager.GetdeTailData();
            }
            else
                dtDeTail = listingNavigationManager.GetdeTailData(tn.Tag.ToString());

            // An empty class leaves tlListing, its caption and the chosen list as they were.
            if (dtDeTail.Rows.Count == 0)return;
            foreach (DataRow row in this.dtDeTail.Rows)
            {
                RaldaZa.QD2013.Model.XmItem xm = new RaldaZa.QD2013.Model.XmItem();
                xm.XmName = row[ChildDataName.QdName].ToString();
                xm.QdBh = row[ChildDataName.QdBh].ToString();
                xmList.Add(xm);
            }


            if (string.IsNullOrWhiteSpace(_listingName))
            {
                // Without a fixed listing name, the first column takes the GcName of the first
                // detail row. The first node is focused so that the panes below follow it.
                this.tlListing.Columns[0].Caption = dtDeTail.Rows[0][ChildDataName.GcName].ToString();
                this.tlListing.DataSource = this.dtDeTail;
                tlListing.FocusedNode = this.tlListing.Nodes.FirstOrDefault();
                tlListing.ExpandAll();
            }
            else
            {
                // With a fixed listing name, that name becomes the caption and the focused node is
                // left as the tree list sets it.
                this.tlListing.Columns[0].Caption = _listingName;
                this.tlListing.DataSource = this.dtDeTail;
                tlListing.ExpandAll();
            }
            this.lvSelectItems.SetObjects(xmList);

            // This runs only once an earlier focus change has created both _manager and _operate.
            // The focused node is then pushed through the focus handler by hand, so the labels,
            // works and rations match the newly bound table.
            if (_manager != null && _operate != null)
            {
                var selectNode = tlListing.FocusedNode;
                if (selectNode == null)return;
                tlListing_FocusedNodeChanged(null, new FocusedNodeChangedEventArgs(null, selectNode));

            }
        }

        public ListingGuideManager Manager
        {
            get
            {
                return _manager;
            }
        }

        public RationNavigationManager Operate
        {
            get
            {
                return _operate;
            }
        }

        /// <summary>
        /// Created on first need by BindWorks, grdWorkContent_SelectionChanged or
        /// lvSelectItems_SelectedIndexChanged. It supplies the rations of a work content.
        /// </summary>
        private ListingGuideManager _manager;
        /// <summary>
        /// Id of the focused listing, looked up from its code by BindWorks. A null or empty value
        /// leaves the work grid unbound.
        /// </summary>
        string _qdid = null;
        /// <summary>
        /// Code whose rations tlRation currently shows. LoadQdGljt skips the rebuild when the
        /// focused code equals it.
        /// </summary>
        string _curQdBh = null;
        /// <summary>
        /// Created and initialised by LoadQdGljt on first use. Its main data is filtered by the
        /// QDBH column to get the rations of one listing.
        /// </summary>
        private RationNavigationManager _operate;
        /// <summary>
        /// Looks up the listing id for code qdBh and binds that listing's work contents to
        /// grdWorkContent. DataSource is cleared first because Rows.Clear is only allowed on an
        /// unbound DataGridView.
        /// </summary>
        private void BindWorks(string qdBh)
        {
            if (_manager == null)
            {
                _manager = new ListingGuideManager();
            }
            _qdid = listingNavigationManager.GetListingIDByBH(qdBh);
            grdWorkContent.DataSource =null;
            grdWorkContent.Rows.Clear();
            grdWorkContent.DataSource = string.IsNullOrEmpty(_qdid) ? null : listingNavigationManager.GetWorkContentByListingId(_qdid);
        }

        private string GetListingZy(TreeNode node)
        {
            string zyid = (node.Parent == null) ? null : node.Parent.Tag.ToString();
            string s = node.Text;
            while (zyid != null)
            {
                var tnTemp = this.tvClass.Nodes.Find(zyid, true)[0];
                string temp = tnTemp.Text;
                zyid = (tnTemp.Parent == null) ? null : tnTemp.Parent.Tag.ToString();
                s = temp + "-" + s;
            }
            return s;
        }

        private void BindRation()
        {

        }


        /// <summary>
        /// Nesting counter that stays above zero while tlListing_FocusedNodeChanged runs.
        /// grdWorkContent_SelectionChanged ignores the selection changes raised while BindWorks
        /// rebinds the grid.
        /// </summary>
        int _evlock = 0;

        /// <summary>
        /// A null node clears the labels, the works grid and the ration grid. Otherwise the labels,
        /// works and rations are reloaded for the focused listing, and its item is selected in the
        /// chosen list.
        /// </summary>
        private void tlListing_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            this._evlock += 1;
            if (e.Node == null)
            {
                this.lblQdName.Text = "";
                this.lblJldw.Text = "";
                this.txtRationNum.Text = "";
                this.grdWorkContent.DataSource = null;
                grdWorkContent.Rows.Clear();
                this.tlRation.DataSource = null;
            }
            else
            {
                //兼容清单条目是以文件夹形式的模板，格式为：(包)包名:条目名称
                if (ConfigurationManager.Instance.VersionConfig.IsSupperComplianceList && ConfigurationManager.Instance.VersionConfig.IsWrapMode)
                {
                    //包模式下，清单条目加入命名空间
                    if (e.Node.Tag != null)
                    {
                        var tag = e.Node.Tag.ToString();

                        // In wrap mode, a tag such as pack:item shows only the text between the
                        // first and the second colon, here item. A tag without a colon falls back
                        // to the XmName column.
                        if (tag.Contains(":"))
                        {
                            this.lblQdName.Text=tag.Split(':')[1];

                        }
                        else
                        {
                            this.lblQdName.Text = e.Node.GetValue("XmName").ToString();
                        }
                    }
                    else
                    {
                        this.lblQdName.Text = e.Node.GetValue("XmName").ToString();
                    }
                }
                else
                {
                    this.lblQdName.Text = e.Node.GetValue("XmName").ToString();
                }

                this.lblJldw.Text = e.Node.GetValue("QdDw").ToString();
                this.txtRationNum.Text = e.Node.GetValue("RyXs").ToString();
                this.BindWorks(e.Node.GetValue("QdBh").ToString());
                // The chosen item with the same QdBh is looked up so BandSeleteItems can select
                // it. If none matches, the result is null.
                XmItem xmItem = (from item in xmList
                                 where item.QdBh == e.Node.GetValue("QdBh").ToString()
                                 select item).FirstOrDefault<XmItem>();
                this.BandSeleteItems(xmItem);

                LoadQdGljt();
            }
            this._evlock -= 1;
        }

        /// <summary>
        /// 加载清单其他工、料、机
        /// </summary>
        private void LoadQdGljt()
        {
            if (_operate == null)
            {
                _operate = new RationNavigationManager();
                _operate.Init();
            }
            var currentQdBh = tlListing.FocusedNode.GetValue("QdBh").ToString();
            // A repeated focus on the same code keeps the current ration tree. This is also what
            // happens when FillDetail re-runs the focus handler for an unchanged listing.
            if (_curQdBh == currentQdBh) return;
            _curQdBh = currentQdBh;
            // Only rows whose table has a QDBH column and whose QDBH equals the focused code are
            // kept.
            var dtRation = _operate.GetMainData(i => i.Row.Table.Columns.Contains("QDBH") && i.Row["QDBH"].ToString() == _curQdBh);
            // Every kept row gets level 0 in sys_nodeLevel, with the column added if the table
            // lacks it, so each ration carries that level when DBTableToTreeList builds the nodes.
            if (!dtRation.Columns.Contains(TreeColumnName.sys_nodeLevel))
                dtRation.Columns.Add(TreeColumnName.sys_nodeLevel, typeof(int));
            for (int i = 0; i < dtRation.Rows.Count; i++)
            {
                dtRation.Rows[i][TreeColumnName.sys_nodeLevel] = 0;
            }
            List<TreeNodeData> treeList = this._operate.GetTreeNodeData();
            // BeginUnboundLoad and EndUnboundLoad bracket the clear and the rebuild, so the tree
            // list refreshes once.
            this.tlRation.BeginUnboundLoad();
            this.tlRation.ClearNodes();
            RaldaZa.QD2013.BaseNavigation.CommonOper.DBTableToTreeList(this.tlRation, treeList, dtRation);
            this.tlRation.EndUnboundLoad();

            tlRation.ExpandAll();


        }

        /// <summary>
        /// Acts only on selections made while no focus change is running (_evlock is zero) and only
        /// when there is a current row. The value in cell 0 of that row is passed with _qdid to
        /// fetch the rations of that work content; a null result counts as no rows. When the first
        /// row has a QDBH column, the chosen item with that code is selected.
        /// </summary>
        private void grdWorkContent_SelectionChanged(object sender, EventArgs e)
        {
            if (this._evlock == 0 && this.grdWorkContent.CurrentRow != null)
            {
                if (_manager == null)
                {
                    _manager = new ListingGuideManager();
                }
                DataTable rations = _manager.GetRationData(_qdid, Convert.ToString(this.grdWorkContent.CurrentRow.Cells[0].Value));
                DataRow[] roms = rations == null ? new DataRow[0] : rations.Select();
                this.BindRation();//工料机显示

                if (roms.Length > 0 && roms[0].Table.Columns.Contains("QDBH"))
                    this.BandSeleteItems(xmList.Where(s => s.QdBh == roms[0]["QDBH"].ToString()).FirstOrDefault());
            }

        }

        /// <summary>
        /// Paints the row indicator of the node under the mouse pointer in the Info colour. The
        /// pointer position is mapped into tlListing's coordinates each time an indicator is drawn.
        /// </summary>
        private void TlCustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            TreeListHitInfo hitInfo = this.tlListing.CalcHitInfo(this.tlListing.PointToClient(Control.MousePosition));
            if (hitInfo.HitInfoType == HitInfoType.RowIndicator && hitInfo.Node == e.Node)
            {
                e.Appearance.BackColor = Color.FromKnownColor(KnownColor.Info);
            }
        }

        private void tlListing_DoubleClick(object sender, EventArgs e)
        {
       
        }

        /// <summary>
        /// Takes the code from sub-item 1 (the QdBh column) of the first selected row and focuses
        /// the top-level tlListing node with that code. Only root nodes are compared, and because
        /// the loop does not stop at a match, the last match wins.
        /// </summary>
        private void lvSelectItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvSelectItems.SelectedIndices.Count <= 0)
            {
                return;
            }
            var value = lvSelectItems.SelectedIndices[0];
            var result = lvSelectItems.Items[value] as ListViewItem;
            var selectedQdBh = (result.SubItems[1] as ListViewItem.ListViewSubItem).Text;

            if (_manager == null)
            {
                _manager = new ListingGuideManager();
            }

            TreeListNodes nc = tlListing.Nodes;
            for (int i = 0; i < nc.Count; i++)
            {
                if (nc[i].GetValue("QdBh").ToString() == selectedQdBh)
                {
                    tlListing.FocusedNode = nc[i];
                }
            }
            tlListing.ExpandAll();

        }

        /// <summary>
        /// Sends one BillDetailData for the focused listing, with a single work content built from
        /// the double-clicked ration. Only nodes whose sys_nodeType text equals that of ltSonNode
        /// or LtDictionary are taken. The listing's code, name, unit and quantity come from
        /// tlListing, and itemNum is always 1.
        /// </summary>
        private void tlRation_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr;

            try
            {
                if (tlRation.FocusedNode == null)
                {
                    return;
                }
                if (tlRation.FocusedNode.GetValue(TreeColumnName.sys_nodeType).ToString() == TemplateNodeTypeEnum.ltSonNode.GetHashCode().ToString()
                    || (tlRation.FocusedNode.GetValue(TreeColumnName.sys_nodeType).ToString() == TemplateNodeTypeEnum.LtDictionary.GetHashCode().ToString()))
                {
                    // RowOf unwraps the node's record whether the list holds it as a DataRowView
                    // or as a DataRow.
                    dr = RowOf(tlRation.FocusedNode.TreeList.GetDataRecordByNode(tlRation.FocusedNode));

                    // 定额行的编号、名称、单位、单价各在导航树表的定额列；定额库没有数量列时，定额数量为 1
                    int colQdBH = dr.Table.Columns.IndexOf(ChildDataName.DeBh), colName = dr.Table.Columns.IndexOf(ChildDataName.DeMc),
                        colunit = dr.Table.Columns.IndexOf(ChildDataName.DeDw), colMonPrice = dr.Table.Columns.IndexOf(ChildDataName.DeJj),
                        colNum = dr.Table.Columns.IndexOf("SL");

                    BillDetailData[] bddArray = new BillDetailData[1];
                    BillDetailData bdd = new BillDetailData();
                    bdd.qdBH = this.tlListing.FocusedNode.GetValue("QdBh").ToString();
                    bdd.qdName = this.tlListing.FocusedNode.GetValue("XmName").ToString();
                    bdd.qdUnit = this.tlListing.FocusedNode.GetValue("QdDw").ToString();
                    bdd.qdNum = new CalcExpress().Calc(Convert.ToString(this.tlListing.FocusedNode.GetValue("XmQdShl")));
                    bdd.itemNum = 1;
                    WorkContent wct = new WorkContent(colNum < 0 ? 1 : new CalcExpress().Calc(Convert.ToString(dr[colNum])), dr[colunit].ToString(), 0);
                    wct.workName = dr[colName].ToString();
                    bdd.workContents.Add(wct);
                    // workContentDatas gets one null entry for each work content added, keeping
                    // the two lists the same length.
                    bdd.workContentDatas.Add(null);
                    bddArray[0] = bdd;
                    this.SetBillRationData(bddArray.ToList());


                }
            }
            catch (Exception)
            {
                // Any exception shows this message and sends nothing. Examples are no focused
                // listing or a missing ration column, for which IndexOf gives -1.
                MessageBox.Show("无法获取对下条目并加入到项目中");
                return;
            }


        }


        /// <summary>
        /// 定额列表一个节点的库表行（列表以行视图持有它）
        /// </summary>
        private static DataRow RowOf(object record)
        {
            DataRowView view = record as DataRowView;
            // Null comes back as null. A record that is neither a DataRowView nor a DataRow makes
            // the cast throw.
            return view != null ? view.Row : (DataRow)record;
        }

        /// <summary>
        /// Selects, in the chosen list, the row that goes with focusItem. In Gljt3 the row is taken
        /// from focusItem's position in xmList. In Gljt4 the rows are matched to items by the code
        /// in sub-item 1, and the first row whose item has a child with focusItem's code is
        /// selected. Any other CallModel only clears the selection.
        /// </summary>
        public void BandSeleteItems(XmItem focusItem)
        {
            // The earlier selection is cleared first, so in Gljt4 a null focusItem or no matching
            // row leaves nothing selected.
            lvSelectItems.SelectedItem = null;
            switch (callModel)
            {
                case CallModel.Gljt3:
                    lvSelectItems.SelectedIndex = xmList.IndexOf(focusItem);
                    break;
                case CallModel.Gljt4:
                    for (int i = 0; i < lvSelectItems.Items.Count; i++)
                    {

                        var result = lvSelectItems.Items[i] as ListViewItem;
                        var selectedQdBh = (result.SubItems[1] as ListViewItem.ListViewSubItem).Text;
                        XmItem temp = xmList.FirstOrDefault(p => p.QdBh == selectedQdBh);
                        if (temp == null || focusItem == null || !temp.ChildItems.Any(p => p.QdBh == focusItem.QdBh)) continue;
                        lvSelectItems.Items[i].Selected = true;
                        break;
                    }
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Removes the selected chosen item. In Gljt3, an item flagged IsFocusItem is kept and any
        /// other is removed from xmList and the list. In Gljt4, the first item is never removed.
        /// Within the item with the selected code, the child for the focused listing loses its
        /// focus flag and the first child with a different code is removed. The item itself goes
        /// only when no children remain; then every row is refreshed and the last row is selected.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvSelectItems.SelectedItems.Count == 0) return;

            switch (callModel)
            {
                case CallModel.Gljt3:
                    if (lvSelectItems.SelectedItems.Count == 0) return;
                    var deItem = (lvSelectItems.SelectedItem.RowObject as XmItem);
                    if(deItem.IsFocusItem)return;
                    xmList.Remove(deItem);
                    lvSelectItems.RemoveObject(deItem);
                    break;
                case CallModel.Gljt4:
                    if (lvSelectItems.SelectedItems.Count == 0) return;
                    XmItem temp = (lvSelectItems.SelectedItem.RowObject as XmItem);
                    if (xmList.IndexOf(temp) == 0) return;
                    XmItem qdItem = xmList.FirstOrDefault(p => p.QdBh == temp.QdBh);
                    string id = qdItem.ChildItems.Where(s => s.QdBh == tlListing.FocusedNode.GetValue("QdBh").ToString()).Select(s => s.ItemId).FirstOrDefault();
                    qdItem.ChildItems.Where(s => s.ItemId == id).FirstOrDefault().IsFocusItem = false;
                    String lvqdbh = tlListing.FocusedNode.GetValue("QdBh").ToString();
                    qdItem.ChildItems.Remove((from item in qdItem.ChildItems where item.QdBh != lvqdbh select item).FirstOrDefault());
                    if (qdItem.ChildItems.Count == 0)
                    {
                        xmList.Remove(temp);
                        lvSelectItems.RemoveObject(temp);
                    }

                    for (int i = 0; i < lvSelectItems.Items.Count; i++)
                    {
                        var result = lvSelectItems.Items[i] as ListViewItem;
                        var selectedQdBh = (result.SubItems[1] as ListViewItem.ListViewSubItem).Text;
                        var item = xmList.Where(s => s.QdBh == selectedQdBh).FirstOrDefault();
                        lvSelectItems.RefreshObject(item);
                    }

                    lvSelectItems.SelectedIndex = (lvSelectItems.Items.Count - 1);
                    break;

            }
        }

        /// <summary>
        /// The list and xmList are emptied together so they stay in step.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            lvSelectItems.ClearObjects();
            xmList.Clear();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ModuleOwner.Close();
        }

        /// <summary>
        /// Asks for confirmation when nothing is chosen; choosing OK then sends an empty list. Each
        /// child with work contents yields one BillDetailData built from its code, name, unit, SL
        /// and RyXs. The work contents are copied only when the focus flag is set: on the parent
        /// item in Gljt3, on the child for any other CallModel. An unflagged child still yields a
        /// BillDetailData, but with no work contents.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (xmList.Count == 0)
            {
                if (MessageBox.Show("【确认】 即选择了空的清单.\n您也可以点击【取消】 重新选择清单。\n\n请确认是否选择清单？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
            }
            List<BillDetailData> bDataList = new List<BillDetailData>();
            foreach (RaldaZa.QD2013.Model.XmItem item in xmList)
            {
                foreach (var child in item.ChildItems)
                {
                    if (child.WorkContents.Count == 0) continue;

                    BillDetailData[] bddArray = new BillDetailData[1];
                    BillDetailData bdd = new BillDetailData();
                    bdd.qdBH = child.QdBh;
                    bdd.qdName = child.XmName;
                    bdd.qdUnit = child.DW;
                    bdd.qdNum = child.SL;
                    bdd.itemNum = child.RyXs;
                    WorkContent wct;
                    foreach (WorkContent work in child.WorkContents)
                    {
                        if (callModel == CallModel.Gljt3)
                        {
                            if (!item.IsFocusItem) continue;
                        }
                        else
                        {
                            if (!child.IsFocusItem) continue;
                        }
                        wct = new WorkContent();
                        wct.workName = work.workName;
                        wct.workUnit = work.workUnit;
                        wct.workNum = work.workNum;
                        bdd.workContents.Add(wct);
                        bdd.workContentDatas.Add(null);
                    }
                    bddArray[0] = bdd;
                    bDataList.AddRange(bddArray);
                }
            }
            this.SetBillRationData(bDataList);
        }

        /// <summary>
        /// 把选定的清单（连同工作内容）交给宿主：经 OnInvokeDataHandler 交出这一组 BillDetailData
        /// </summary>
        public void SetBillRationData(List<BillDetailData> billDetailDatas)
        {
            this.InvokeDataHandler(this, new RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>(new RaldaZa.QD2013.QDCommon.InvokeDataObj(billDetailDatas)));
        }

        private IDocumentWorkspace _workSpace;
        public IDocumentWorkspace WorkSpace
        {
            get
            {
                return this._workSpace;
            }
            set
            {
                this._workSpace = value;
            }
        }

        /// <summary>
        /// Draws only the first column of nodes whose sys_nodeType is 1, with a light-blue fill and
        /// border, the summary highlight font and centred text. Setting Handled stops the default
        /// drawing. Deleted rows are skipped because their values can no longer be read.
        /// </summary>
        private void tlRation_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            if (e.Column == this.treeListColumn1)
            {
                DataRow dr = RowOf(this.tlRation.GetDataRecordByNode(e.Node));
                if (dr.RowState != System.Data.DataRowState.Deleted)
                {
                    switch (e.Node.GetValue(TreeColumnName.sys_nodeType).ToString())
                    {
                        case "1":               // 清单节点类型
                            e.Cache.FillRectangle(e.Cache.GetSolidBrush(Color.FromArgb(200, 240, 250)), e.Bounds);
                            e.Cache.DrawRectangle(e.Cache.GetPen(Color.FromArgb(184, 214, 251)), e.Bounds);
                            e.Appearance.ForeColor = Color.Blue;          // 约定清单类型节点只有这种颜色
                            e.Appearance.Font = DXFonts.SummaryHilightFont;
                            e.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                            e.Appearance.DrawString(e.Cache, e.CellText, e.Bounds);
                            e.Handled = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        #endregion InitText
        /// <summary>
        /// In Gljt3, rows are blue for items flagged IsFocusItem and black otherwise. In Gljt4, a
        /// row turns blue when its item's child with the focused listing's code is flagged. Without
        /// such a child, or without a focused listing, the exception is swallowed and the row keeps
        /// its colour.
        /// </summary>
        private void lvSelectItems_FormatRow(object sender, FormatRowEventArgs e)
        {
            switch (callModel)
            {
                case CallModel.Gljt3:
                    var result = e.Item;
                    var deItem = result.RowObject as XmItem;
                    if(deItem.IsFocusItem)
                      result.ForeColor = Color.Blue;
                    else
                      result.ForeColor = Color.Black;
                    break;
                case CallModel.Gljt4:
                    result = e.Item;
                    deItem = result.RowObject as XmItem;
                    try
                    {
                        XmItem temp = deItem.ChildItems.FirstOrDefault(p => p.QdBh == tlListing.FocusedNode.GetValue("QdBh").ToString());
                        if (temp.IsFocusItem == true)
                            result.ForeColor = Color.Blue;
                    }
                    catch (Exception)
                    {
                        
                    }
                    break;

            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabListingRation;
        private System.Windows.Forms.TabPage tpListingRation;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TabControl tabListingGuid;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TreeView tvClass;
        private DevExpress.XtraTreeList.TreeList tlListing;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private System.Windows.Forms.Splitter splitter4;
        private System.Windows.Forms.Panel panel10;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.DataGridView grdWorkContent;
        private DevExpress.XtraTreeList.TreeList tlRation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private BrightIdeasSoftware.ObjectListView lvSelectItems;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbCallModel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWorkXh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colWorkNr;
        private System.Windows.Forms.Label lblQdName;
        private System.Windows.Forms.Label lblJldw;
        private System.Windows.Forms.TextBox txtRationNum;

        /// <summary>
        /// 左边清单目录树；右边上方该目录的清单，中间当前清单的名称、单位、定额数与调用方式，其下工作内容与定额，
        /// 下方选定的清单与确定、取消、删除、清空
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabListingRation = new System.Windows.Forms.TabControl();
            this.tpListingRation = new System.Windows.Forms.TabPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.tabListingGuid = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tvClass = new System.Windows.Forms.TreeView();
            this.tlListing = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.grdWorkContent = new System.Windows.Forms.DataGridView();
            this.colWorkXh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWorkNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlRation = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn16 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.lvSelectItems = new BrightIdeasSoftware.ObjectListView();
            this.olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            this.olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCallModel = new System.Windows.Forms.ComboBox();
            this.lblQdName = new System.Windows.Forms.Label();
            this.lblJldw = new System.Windows.Forms.Label();
            this.txtRationNum = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // listing catalog tree (left)
            //
            this.tvClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvClass.HideSelection = false;
            this.tvClass.Name = "tvClass";
            this.tvClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvClass_AfterSelect);
            this.tabPage2.Controls.Add(this.tvClass);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "清单目录";
            this.tabListingGuid.Controls.Add(this.tabPage2);
            this.tabListingGuid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabListingGuid.Name = "tabListingGuid";
            this.panel1.Controls.Add(this.tabListingGuid);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Name = "panel1";
            this.panel1.Width = 200;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitter1.Name = "splitter1";
            //
            // listings of the catalog
            //
            this.treeListColumn1.Caption = "清单名称";
            this.treeListColumn1.FieldName = "XmName";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.Width = 200;
            this.treeListColumn2.Caption = "编号";
            this.treeListColumn2.FieldName = ChildDataName.QdBh;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.Width = 100;
            this.treeListColumn3.Caption = "单位";
            this.treeListColumn3.FieldName = "QdDw";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.Width = 50;
            this.treeListColumn4.Caption = "工程量";
            this.treeListColumn4.FieldName = "XmQdShl";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.Width = 70;
            this.treeListColumn5.Caption = "定额数";
            this.treeListColumn5.FieldName = "RyXs";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.Width = 60;
            this.tlListing.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4, this.treeListColumn5 });
            this.tlListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlListing.Name = "tlListing";
            this.tlListing.OptionsBehavior.Editable = false;
            this.tlListing.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlListing_FocusedNodeChanged);
            this.tlListing.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.TlCustomDrawNodeIndicator);
            this.tlListing.DoubleClick += new System.EventHandler(this.tlListing_DoubleClick);
            this.panel3.Controls.Add(this.tlListing);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Height = 160;
            this.panel3.Name = "panel3";
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Name = "splitter2";
            //
            // the focused listing: name, unit, ration count and how the picked items are called
            //
            this.lblQdName.AutoSize = true;
            this.lblQdName.Location = new System.Drawing.Point(6, 8);
            this.lblQdName.Name = "lblQdName";
            this.lblJldw.AutoSize = true;
            this.lblJldw.Location = new System.Drawing.Point(260, 8);
            this.lblJldw.Name = "lblJldw";
            this.txtRationNum.Location = new System.Drawing.Point(330, 4);
            this.txtRationNum.Name = "txtRationNum";
            this.txtRationNum.Width = 60;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(410, 8);
            this.label1.Name = "label1";
            this.label1.Text = "调用方式";
            this.cmbCallModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCallModel.Location = new System.Drawing.Point(470, 4);
            this.cmbCallModel.Name = "cmbCallModel";
            this.cmbCallModel.Width = 100;
            this.panel5.Controls.Add(this.cmbCallModel);
            this.panel5.Controls.Add(this.label1);
            this.panel5.Controls.Add(this.txtRationNum);
            this.panel5.Controls.Add(this.lblJldw);
            this.panel5.Controls.Add(this.lblQdName);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Height = 30;
            this.panel5.Name = "panel5";
            //
            // work contents and the rations of the listing
            //
            this.colWorkXh.DataPropertyName = "Number";
            this.colWorkXh.HeaderText = "序号";
            this.colWorkXh.Name = "colWorkXh";
            this.colWorkXh.Width = 50;
            this.colWorkNr.DataPropertyName = "Content";
            this.colWorkNr.HeaderText = "工作内容";
            this.colWorkNr.Name = "colWorkNr";
            this.colWorkNr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.grdWorkContent.AllowUserToAddRows = false;
            this.grdWorkContent.AllowUserToDeleteRows = false;
            this.grdWorkContent.AutoGenerateColumns = false;
            this.grdWorkContent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colWorkXh, this.colWorkNr });
            this.grdWorkContent.Dock = System.Windows.Forms.DockStyle.Left;
            this.grdWorkContent.Name = "grdWorkContent";
            this.grdWorkContent.ReadOnly = true;
            this.grdWorkContent.RowHeadersVisible = false;
            this.grdWorkContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdWorkContent.Width = 240;
            this.grdWorkContent.SelectionChanged += new System.EventHandler(this.grdWorkContent_SelectionChanged);
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Left;
            this.splitter3.Name = "splitter3";
            this.treeListColumn6.Caption = "编号";
            this.treeListColumn6.FieldName = ChildDataName.DeBh;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.Width = 90;
            this.treeListColumn7.Caption = "名称";
            this.treeListColumn7.FieldName = ChildDataName.DeMc;
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.Width = 200;
            this.treeListColumn8.Caption = "单位";
            this.treeListColumn8.FieldName = ChildDataName.DeDw;
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.Width = 50;
            this.treeListColumn9.Caption = "基价";
            this.treeListColumn9.FieldName = ChildDataName.DeJj;
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.Width = 70;
            this.treeListColumn10.Caption = "人工费";
            this.treeListColumn10.FieldName = ChildDataName.DeRgf;
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.Width = 70;
            this.treeListColumn16.Caption = "材料费";
            this.treeListColumn16.FieldName = ChildDataName.DeClf;
            this.treeListColumn16.Visible = true;
            this.treeListColumn16.Width = 70;
            this.tlRation.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.treeListColumn6, this.treeListColumn7, this.treeListColumn8, this.treeListColumn9, this.treeListColumn10, this.treeListColumn16 });
            this.tlRation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlRation.Name = "tlRation";
            this.tlRation.OptionsBehavior.Editable = false;
            this.tlRation.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlRation_CustomDrawNodeCell);
            this.tlRation.DoubleClick += new System.EventHandler(this.tlRation_DoubleClick);
            this.panel6.Controls.Add(this.tlRation);
            this.panel6.Controls.Add(this.splitter3);
            this.panel6.Controls.Add(this.grdWorkContent);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Name = "panel6";
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Name = "panel4";
            //
            // the picked listings and the buttons (bottom)
            //
            this.olvColumn1.AspectName = "XmName";
            this.olvColumn1.Text = "清单名称";
            this.olvColumn1.Width = 200;
            this.olvColumn2.AspectName = "QdBh";
            this.olvColumn2.Text = "编号";
            this.olvColumn2.Width = 100;
            this.olvColumn3.AspectName = "DW";
            this.olvColumn3.Text = "单位";
            this.olvColumn3.Width = 60;
            this.lvSelectItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.olvColumn1, this.olvColumn2, this.olvColumn3 });
            this.lvSelectItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSelectItems.FullRowSelect = true;
            this.lvSelectItems.HideSelection = false;
            this.lvSelectItems.MultiSelect = false;
            this.lvSelectItems.Name = "lvSelectItems";
            this.lvSelectItems.View = System.Windows.Forms.View.Details;
            this.lvSelectItems.FormatRow += new System.EventHandler<BrightIdeasSoftware.FormatRowEventArgs>(this.lvSelectItems_FormatRow);
            this.lvSelectItems.SelectedIndexChanged += new System.EventHandler(this.lvSelectItems_SelectedIndexChanged);
            this.panel8.Controls.Add(this.lvSelectItems);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Name = "panel8";
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Width = 75;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Width = 75;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Text = "删除";
            this.btnDelete.Width = 75;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnClear.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClear.Name = "btnClear";
            this.btnClear.Text = "清空";
            this.btnClear.Width = 75;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.panel10.Controls.Add(this.btnClear);
            this.panel10.Controls.Add(this.btnDelete);
            this.panel10.Controls.Add(this.btnCancel);
            this.panel10.Controls.Add(this.btnOK);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel10.Height = 30;
            this.panel10.Name = "panel10";
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Controls.Add(this.panel10);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Height = 150;
            this.panel7.Name = "panel7";
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter4.Name = "splitter4";
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.splitter2);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.splitter4);
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.tpListingRation.Controls.Add(this.panel2);
            this.tpListingRation.Controls.Add(this.splitter1);
            this.tpListingRation.Controls.Add(this.panel1);
            this.tpListingRation.Name = "tpListingRation";
            this.tpListingRation.Text = "清单定额指引";
            this.tabListingRation.Controls.Add(this.tpListingRation);
            this.tabListingRation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabListingRation.Name = "tabListingRation";
            //
            // BillRationNavigationFrm
            //
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tabListingRation);
            this.Name = "BillRationNavigationFrm";
            this.Text = "清单定额指引";
            this.ResumeLayout(false);
        }
    }
}
