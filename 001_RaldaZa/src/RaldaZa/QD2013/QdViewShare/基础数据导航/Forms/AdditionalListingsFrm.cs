/*
 * Shows a classification tree of listings on the left and a DevExpress TreeList of listing rows on
 * the right. On Load it fills both views through a ListingNavigationManager and caches every
 * listing in listingInfos, keyed by its ID string. That cache is also published to
 * NavigationInfo.DicListingInfo. Selecting a class node focuses the matching TreeList row and
 * records CurrentTreeNode. Double-clicking the list registers InvokeDataAction as
 * NavigationInfo.NodeHandler; that action reads the focused row from the cache and appends a new
 * listing node into the current project under the selected class. Load or RefreshData must run
 * first, because operate and the cache are only filled there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using RaldaZa.QD2013.TemplateCenter;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Interface;
using DevExpress.XtraGrid.Columns;
using System.Diagnostics;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using System.Data;
using RaldaZa.QD2013.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using System.Drawing;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Data.Common.Utils;
using Newtonsoft.Json;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    public class AdditionalListingsFrm : BaseNavigationViewFrom, ICustomListingNavigation
    {
        /// <summary>
        /// Tabular form of the class tree, built from treeList by operate.ChangedTable.
        /// </summary>
        DataTable dtClass;//类别
        List<Listing> dtDeTail;//详细数据
        /// <summary>
        /// Flat table of every listing under the class tree; LoadDataMdl converts its rows into the
        /// listingInfos cache.
        /// </summary>
        DataTable dtAllData;//所有的定额数据
        /// <summary>
        /// Class tree returned by operate.GengergalListingClassTree; RefreshData replaces it, and
        /// LoadDataMdl and LoadTreeData both read it.
        /// </summary>
        List<TreeNodeData> treeList;

        /// <summary>
        /// Created in the Load handler, so RefreshData and LoadDataMdl depend on Load having run
        /// first.
        /// </summary>
        ListingNavigationManager operate;
        private bool _canFind;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList tlListing;
        private TreeListColumn colBH;
        private TreeListColumn colMc;
        private TreeListColumn colDW;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel;
        private InvokeDataActionKindPanle pnlAddKind;
        private System.Windows.Forms.TreeView tvClass;
        private System.Windows.Forms.TextBox txtSearch;

        /// <summary>
        /// Init runs after the controls exist and gives treeList an empty list until Load replaces
        /// it.
        /// </summary>
        public AdditionalListingsFrm()
        {
            InitializeComponent();
            this.Init();
        }
        public override void Init()
        {
            treeList = new List<TreeNodeData>();
        }
        /// <summary>
        /// RefreshData calls this to drop the old class tree before it fetches a new one.
        /// </summary>
        private void UnInit()
        {
            if(treeList != null)
            treeList.Clear();
            treeList = null;
        }

        //分类
        private void GengergalClassData()
        {
            //默认TreeList信息,以及导入到treeListView1列中的一些数据
            tlListing.BeginUnboundLoad();

            GengeralClass(tvClass.Nodes);
            tlListing.EndUnboundLoad();
        }
        /// <summary>
        /// Walks the TreeView depth-first and adds each node to tlListing as an unbound row of {ID,
        /// text}. A node is appended before its children are visited, so a child's parent row
        /// already exists when LookupTable searches for it, first by the "ID" column and then by
        /// "BH". A node with an empty ParentId, or whose parent is not found, becomes a root row.
        /// Every node's Tag is read as TreeNodeData.
        /// </summary>
        private void GengeralClass(TreeNodeCollection nds)
        {
            TreeListNode treeListNode;
            lock (nds)
            {
                for (int i = 0; i < nds.Count; i++)
                {
                    var tn = nds[i];
                    TreeNodeData tnd = tn.Tag as TreeNodeData;
                    string id = tnd.ID;
                    string blh = id;
                    string fblh = tnd.ParentId;

                    object[] o = new object[] { blh, tn.Text, };
                    if (!string.IsNullOrEmpty(fblh))
                    {
                        var table = tlListing.LookupTable("ID", fblh);
                        if (table ==null)
                        {
                            table = tlListing.LookupTable("BH", fblh);
                        }
                        if (table!=null)
                        {
                            treeListNode = tlListing.AppendNode(o, table, null);
                        }
                        else
                        {
                            treeListNode = tlListing.AppendNode(o, null, null);
                        }

                    }
                    else
                    {
                        treeListNode = tlListing.AppendNode(o, null, null);
                    }

                    if (tn.Nodes.Count > 0)
                    {
                        GengeralClass(tn.Nodes);
                    }
                }
            }
        }
        #region INavigation Members
        /// <summary>
        /// Changes only the print appearance. With size 9, Row prints at 12 pt bold and odd and
        /// even rows at 11 pt regular.
        /// </summary>
        public void SetFontSize(int size)
        {
            this.tlListing.AppearancePrint.Row.Font = new System.Drawing.Font("微软雅黑", size + 3, System.Drawing.FontStyle.Bold);
            this.tlListing.AppearancePrint.OddRow.Font = new System.Drawing.Font("微软雅黑", size + 2, System.Drawing.FontStyle.Regular);
            this.tlListing.AppearancePrint.EvenRow.Font = new System.Drawing.Font("微软雅黑", size + 2, System.Drawing.FontStyle.Regular);
        }

        //重绘时要使用的内容
        public void RefreshView(bool isOnlyRepaint)
        {
            tlListing.Refresh();
        }


        /// <summary>
        /// Order matters here. The old tree is dropped, and a fresh tree is fetched; an empty
        /// result returns early and leaves the views as they were. The cache is loaded before the
        /// TreeView is filled. The TreeList is cleared last, and selecting the first class node
        /// then triggers AfterSelect and FillDetail.
        /// </summary>
        public void RefreshData()
        {
            UnInit();
            treeList = operate.GengergalListingClassTree(false);
            if (treeList.Count <= 0)
                return;

            dtClass = operate.ChangedTable(treeList);
            //加载数据
            LoadDataMdl(dtClass);
            operate.LoadTreeData(tvClass, treeList);

            tlListing.DataController.Clear();
            tlListing.ClearNodes();
            SeleteFirstNode();
        }
        public void SeleteCatalog(TreeNodeCollection node, string selectId)
        {
            if (string.IsNullOrEmpty(selectId)) return;
        }
        #endregion
        //根据条码查找树节点
        public void SeleteNode(string bh)
        {
            for (int i = 0; i < tlListing.Nodes.Count; i++)
            {
                TreeListNode tlnode = tlListing.Nodes[i];
                TreeListNode ret = null;
                ret = tlListing.FindNode(
                    delegate(TreeListNode node)
                        { return node.GetValue(2).ToString() == bh; }
                        );
                if (ret != null)
                {
                    tlListing.FocusedNode = ret;
                    FillDetail(treeList[0].Children[bh]);
                    break;
                }
            }
        }
        private void MouseEventHandler(object sender, MouseEventArgs e)
        {
            try
            {
            }
            catch (Exception err)
            {
            }
        }
        //专业树节点变化时
        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                FillDetail(e.Node);
            }
            catch(Exception err)
            {
            }
        }
        /// <summary>
        /// Nodes without a TreeNodeData tag are ignored. Otherwise the TreeList row whose "BM"
        /// value equals the class node's ID is focused. CurrentTreeNode is then set to the class
        /// node whether or not a row matched.
        /// </summary>
        private void FillDetail(TreeNode tn)
        {
            if (tn == null) return;
            TreeNodeData tnd = tn.Tag as TreeNodeData;
            if (tnd == null) return;
            string bh = tnd.ID;
            this.tlListing.SetFocusedNodeProperties(
                   delegate(TreeListNode node)
                   {
                       return bh == node.GetValue("BM").ToString();
                   }
                   );
            CurrentTreeNode = tn;
        }
        //转换Listing类型
        public List<Listing> DataRowToModel(DataTable dataTable)
        {
            List<Listing> dtDeTail = new List<Listing>();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dr = dataTable.Rows[i];
                Listing listing = new Listing();
                listing.ID = int.Parse(dr["ID"].ToString());
                listing.BH = dr["BH"].ToString();
                listing.Name = dr["Name"].ToString();
                listing.TZFYRate = dr["TZFYRate"].ToString();
                listing.DeBet = dr["DeBet"].ToString();
                listing.HTKey = dr["HTKey"].ToString();
                listing.DisplayOrder = dr["DisplayOrder"].ToString();
                listing.KindID = dr["KindID"].ToString();
                listing.ProKindID = dr["ProKindID"].ToString();
                listing.IsDL = dr["IsDL"].ToString();
                listing.Unit = dr["Unit"].ToString();
                dtDeTail.Add(listing);
            }
            return dtDeTail;
        }
        #region TreeView事件
        //treeview之前选择
        private void tvClass_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// 专业树失去焦点时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvClass_Leave(object sender, EventArgs e)
        {
            var node = tvClass.SelectedNode;
        }
        #endregion

        #region TreeList事件

        //序号
        private void tlListing_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e)
        {
            // Both branches give a 1-based row number at every level; ObjectIndex 0 shows "1".
            if (e.Node.Level < 1)
                e.Info.DisplayText = (e.ObjectIndex + 1).ToString();
            else
                e.Info.DisplayText = (e.ObjectIndex + 1).ToString();
        }

        //描述列的GridView列头
        private void tlListing_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
        }

        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdditionalListingsFrm_Load(object sender, EventArgs e)
        {
            // Same loading order as RefreshData without clearing the TreeList. An empty class tree
            // returns before the cache or the TreeView is filled.
            operate = new ListingNavigationManager();
            //初始Treeview
            //操作treeView基类
            treeList = operate.GengergalListingClassTree(false);
            if (treeList.Count <= 0)
                return;

            dtClass = operate.ChangedTable(treeList);
            //加载数据
            LoadDataMdl(dtClass);
            operate.LoadTreeData(tvClass, treeList);
            //选中第1个树节点
            SeleteFirstNode();
        }

        //加载1级数据
        private void LoadDataMdl(DataTable dtClass)
        {
            // Each listing is stored under its ID string. Dictionary.Add throws ArgumentException
            // on a duplicate ID, including an ID that is already cached. The filled dictionary is
            // then shared with the rest of the navigation through NavigationInfo.
            if (treeList.Count <= 0)
                return;

            dtAllData = operate.ChangedBasicListingTable(treeList);
            var dtDeTails = DataRowToModel(dtAllData);
            foreach (var item in dtDeTails)
            {
                listingInfos.Add(item.ID.ToString(), item);
            }
            NavigationInfo.DicListingInfo = this.listingInfos;
        }

        /// <summary>
        /// 双击明细数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tlListing_DoubleClick(object sender, EventArgs e)
        {
            // The double-click does not run the action itself; it hands InvokeDataAction to
            // NavigationInfo for the host to call.
            NavigationInfo.NodeHandler = InvokeDataAction;
        }
        #endregion

        //执行动作
        private void InvokeDataAction()
        {
            ListingData data = this.GetFocusedData();
            if (data == null)
                return;

            var dataManager = NavigationInfo.Host.CurrentProjectDataManager;//当前工程数据管理器
            if (dataManager == null || this.tvClass.SelectedNode == null) return;
            TreeNodeData tnd = this.tvClass.SelectedNode.Tag as TreeNodeData;
            ListingProperty property = new ListingProperty(NavigationInfo.Host.FileType, data.Bh, data.Name, tnd.ID);
            property.IsReplace = true;
            property.BalanceStatus = true;
            var operate = new ListingAdditionOperate();
            operate.Init(NavigationInfo.InvokeClass, property);
            operate.InitData();
            operate.InitEvent();
            operate.Process();
            operate.ProcessEvent();
            dataManager.AppendTreeNode(operate.CurrentTree, tnd.NodeType, tnd.ParentId, tnd.ID, true);
            var node = operate.HostPropositry.Node;
            node.Tag = operate.CurrentTree;
            dataManager.SelectNote(operate.HostPropositry.XmlFileName, node.Tag as TreeNodeData, DataSelectType.ByButtomRight);

            var panel = NavigationInfo.Host.CurrentCalcPanel;
            if (panel != null && panel.Contains(property.XmlFileName))
            {
                operate.CurrentManager.CleanUp(panel);
            }
            panel = NavigationInfo.Host.BackupCalcPanel;
            if (panel != null && panel.Contains(property.XmlFileName))
            {
                operate.CurrentManager.CleanUp(panel);
            }
        }

        //取得当前选中数据
        private ListingData GetFocusedData()
        {
            ListingData data = null;
            TreeListNode node = tlListing.FocusedNode;
            if (node == null)
                return data;
            data = new ListingData();
            //获取当前节点对应table的行数
            int rowIndex = (int)node["RowIndex"];
            var row = tlListing.GetDataRow(node.Id);
            var id = (row as DataRowView).Row["ID"].ToString();
            Listing drDeTail = null;
            listingInfos.TryGetValue(id, out drDeTail);
            if (drDeTail == null)
                return null;
            data.Bh = drDeTail.BH;
            data.Name = drDeTail.Name;
            data.KindId = drDeTail.KindID;
            data.ProKindId = drDeTail.ProKindID;
            return data;
        }

        #region 附加类型界面操作
        /// <summary>
        /// 输入搜索前文本框提示设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // When the box still holds the hint text, the text is cleared and the box is shown in
            // gray so the user can type.
            if (txtSearch.Text.Trim() == "功能按钮名称／编码／别名")
            {
                txtSearch.Text = "";
                txtSearch.ForeColor = Color.Gray;
                txtSearch.BackColor = Color.White;
            }
        }

        /// <summary>
        /// 输入搜索前文本框提示设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_Enter(object sender, EventArgs e)
        {
            if (txtSearch.Text.Trim() == "功能按钮名称／编码／别名")
            {
                txtSearch.Text = "";
                txtSearch.ForeColor = Color.Gray;
                txtSearch.BackColor = Color.White;
            }
        }

        /// <summary>
        /// 输入搜索前文本框提示设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_Leave(object sender, EventArgs e)
        {
            // An empty or whitespace-only box gets the hint text back, drawn in silver.
            if (txtSearch.Text.Trim() == "")
            {
                txtSearch.Text = "工具名称／编码／别名";
                txtSearch.ForeColor = Color.Silver;
                txtSearch.BackColor = Color.White;
            }
        }
        #endregion

        /// <summary>
        /// Designer components are released only when disposing. The data references are dropped
        /// and treeList is cleared on every call before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            dtAllData = null;
            dtClass = null;
            dtDeTail = null;
            treeList.Clear();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Left split panel: a TreeView fills the space under a search box docked to the top. Right
        /// panel: tlListing fills the area under pnlAddKind docked to the top. The columns bind to
        /// BH, Name and Unit, and editing is turned off. The Load handler that loads all the data
        /// is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlListing = new DevExpress.XtraTreeList.TreeList();
            this.colBH = new TreeListColumn();
            this.colMc = new TreeListColumn();
            this.colDW = new TreeListColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel = new System.Windows.Forms.Panel();
            this.pnlAddKind = new InvokeDataActionKindPanle();
            this.tvClass = new System.Windows.Forms.TreeView();
            this.txtSearch = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tlListing)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            //
            // tlListing
            //
            this.tlListing.Columns.AddRange(new TreeListColumn[] {
                this.colBH,
                this.colMc,
                this.colDW});
            this.tlListing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlListing.Name = "tlListing";
            this.tlListing.OptionsBehavior.Editable = false;
            this.tlListing.CustomDrawNodeIndicator += new CustomDrawNodeIndicatorEventHandler(this.tlListing_CustomDrawNodeIndicator);
            this.tlListing.CustomDrawColumnHeader += new CustomDrawColumnHeaderEventHandler(this.tlListing_CustomDrawColumnHeader);
            this.tlListing.DoubleClick += new System.EventHandler(this.tlListing_DoubleClick);
            //
            // colBH
            //
            this.colBH.Caption = "编码";
            this.colBH.FieldName = "BH";
            this.colBH.Name = "colBH";
            this.colBH.Visible = true;
            this.colBH.VisibleIndex = 0;
            //
            // colMc
            //
            this.colMc.Caption = "名称";
            this.colMc.FieldName = "Name";
            this.colMc.Name = "colMc";
            this.colMc.Visible = true;
            this.colMc.VisibleIndex = 1;
            //
            // colDW
            //
            this.colDW.Caption = "单位";
            this.colDW.FieldName = "Unit";
            this.colDW.Name = "colDW";
            this.colDW.Visible = true;
            this.colDW.VisibleIndex = 2;
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvClass);
            this.splitContainer1.Panel1.Controls.Add(this.txtSearch);
            this.splitContainer1.Panel2.Controls.Add(this.panel);
            //
            // txtSearch
            //
            this.txtSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            //
            // tvClass
            //
            this.tvClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvClass.HideSelection = false;
            this.tvClass.Name = "tvClass";
            this.tvClass.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvClass_BeforeSelect);
            this.tvClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvClass_AfterSelect);
            this.tvClass.Leave += new System.EventHandler(this.tvClass_Leave);
            //
            // panel
            //
            this.panel.Controls.Add(this.tlListing);
            this.panel.Controls.Add(this.pnlAddKind);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Name = "panel";
            //
            // pnlAddKind
            //
            this.pnlAddKind.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAddKind.Name = "pnlAddKind";
            //
            // AdditionalListingsFrm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "AdditionalListingsFrm";
            this.Load += new System.EventHandler(this.AdditionalListingsFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tlListing)).EndInit();
            this.panel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
            /// <summary> 所列的清单，以清单 ID 为键 </summary>
        private Dictionary<string, Listing> listingInfos = new Dictionary<string, Listing>();

        /// <summary> 最近选中的分类节点 </summary>
        public TreeNode CurrentTreeNode { get; private set; }

        /// <summary> 选中分类树的第一个节点 </summary>
        private void SeleteFirstNode()
        {
            // Setting SelectedNode raises AfterSelect, which runs FillDetail for the first class.
            if (tvClass.Nodes.Count > 0)
                tvClass.SelectedNode = tvClass.Nodes[0];
        }
    }
}
