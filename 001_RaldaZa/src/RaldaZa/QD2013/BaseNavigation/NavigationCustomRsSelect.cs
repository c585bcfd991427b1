/*
 * Shows the supplementary ration library in two panes: a catalog tree read from the library file,
 * with the rations of the selected catalog below it, filtered by the search box. Init creates the
 * RationNavigationManager and loads the tree, and selecting the first node fills the list.
 * Changing the catalog or the search text refills the list. A double click turns the focused row's
 * DataRow into a RationData with its material lines and hands it to InvokeDataHandler.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.DataProcess;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 补充定额导航：用户的补充定额库（自定义定额库）按其目录列出定额，双击一条定额即把它（连同其组成与主材）调用到工程。
    /// </summary>
    public class NavigationCustomRsSelect : BaseNavigationViewFrom, ICustomRationNavigation
    {
        private readonly string _specialtyName;
        /// <summary>
        /// Created in Init; before that, FillRations finds it null and leaves the list empty.
        /// </summary>
        private RationNavigationManager _operate;

        private System.ComponentModel.IContainer components = null;
        private TextBox txtSearch;
        private SplitContainer splitContainer1;
        private TreeView tvClass;
        private TreeList tlRation;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBh;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colMc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDw;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDj;

        /// <summary>
        /// filter：开始时查找的文字；specialtyName：定额库的专业
        /// </summary>
        public NavigationCustomRsSelect(string filter, string specialtyName)
        {
            this.InitializeComponent();
            this.Filter(filter);
            this._specialtyName = specialtyName;
        }

        /// <summary>
        /// 读入补充定额库的目录（上级为 -1 的在顶层），选中第一个目录
        /// </summary>
        public override void Init()
        {
            this._operate = new RationNavigationManager(this._specialtyName);
            // Setting the text fires TextChanged when it differs, but no catalog is selected yet,
            // so that pass only clears the list.
            this.txtSearch.Text = this._filter ?? string.Empty;
            this.tvClass.BeginUpdate();
            this.tvClass.Nodes.Clear();
            // Without a supplementary ration library file there is nothing to list.
            string path = RationNavigationManager.RationEngine.CustomLibraryPath;
            DataTable catalogs = string.IsNullOrEmpty(path) || !System.IO.File.Exists(path) ? null : RationNavigationManager.RationEngine.GetCatalogData(path);
            if (catalogs != null)
                this.AddCatalogs(catalogs, this.tvClass.Nodes, "-1");
            this.tvClass.ExpandAll();
            this.tvClass.EndUpdate();
            // Selecting the first node raises AfterSelect, which fills the ration list; with no
            // library file the tree and the list both stay empty.
            if (this.tvClass.Nodes.Count > 0)
                this.tvClass.SelectedNode = this.tvClass.Nodes[0];
        }

        /// <summary>
        /// Adds the rows whose ParentID equals parentId, then recurses with each new node's ID,
        /// scanning the whole table on every call. For rows (1,-1), (2,1) and (3,9), it shows 1
        /// with 2 beneath it and leaves out 3, whose parent never appears.
        /// </summary>
        private void AddCatalogs(DataTable catalogs, TreeNodeCollection nodes, string parentId)
        {
            foreach (DataRow row in catalogs.Rows)
            {
                if (Convert.ToString(row["ParentID"]) != parentId)
                    continue;
                TreeNode node = new TreeNode(Convert.ToString(row["Name"]));
                node.Tag = Convert.ToString(row["ID"]);
                nodes.Add(node);
                this.AddCatalogs(catalogs, node.Nodes, (string)node.Tag);
            }
        }

        /// <summary>
        /// 列出所选目录中编号或名称含查找文字的定额
        /// </summary>
        private void FillRations()
        {
            TreeNode node = this.tvClass.SelectedNode;
            DataTable rations = node == null || this._operate == null
                ? null
                : this._operate.GetCustomRationDataByConditionAndClassId((string)node.Tag, this.txtSearch.Text);
            this.tlRation.BeginUnboundLoad();
            this.tlRation.ClearNodes();
            if (rations != null)
            {
                // The values follow the column order BH, MC, DW, DJ; the whole DataRow goes in Tag
                // because the invoke step reads columns the list does not show, such as ID, RCID
                // and the cost parts.
                foreach (DataRow row in rations.Rows)
                    this.tlRation.AppendNode(new object[] { row["BH"], row["MC"], row["DW"], row["DJ"] }, null).Tag = row;
            }
            this.tlRation.EndUnboundLoad();
        }

        private void tvClass_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.FillRations();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Keeping the text in _filter lets the search survive a reload, since Init copies it
            // back into the box.
            this._filter = this.txtSearch.Text;
            this.FillRations();
        }

        private void tlRation_DoubleClick(object sender, EventArgs e)
        {
            this.RaiseInvokeDataEvent(false, true);
        }

        /// <summary>
        /// 把选中的补充定额交给宿主调用
        /// </summary>
        public override void RaiseInvokeDataEvent(bool isReplace, bool isAuto)
        {
            // If nothing is focused, or the node's Tag is not a DataRow, the method returns
            // without raising anything.
            if (this.tlRation.FocusedNode == null)
                return;
            DataRow row = this.tlRation.FocusedNode.Tag as DataRow;
            if (row == null)
                return;
            // ID must be numeric; a DBNull RCID becomes 0, and the price columns stay text.
            RationData data = new RationData
            {
                Id = Convert.ToInt32(row["ID"]),
                RatCatId = row["RCID"] == DBNull.Value ? 0 : Convert.ToInt32(row["RCID"]),
                RationBh = Convert.ToString(row["BH"]),
                RationMc = Convert.ToString(row["MC"]),
                RationUnit = Convert.ToString(row["DW"]),
                RationSingleJg = Convert.ToString(row["DJ"]),
                RationRgfjj = Convert.ToString(row["RGF"]),
                RationClfjj = Convert.ToString(row["CLF"]),
                RationJxfjj = Convert.ToString(row["JXF"]),
                SpecialtyName = this._specialtyName
            };
            // The ration brings its contents and main materials (a line each; a main material is 材料 unless its
            // category is given).
            var library = RaldaZa.QD2013.QdViewShare.用户补充数据导航.NaviDataService.UserRationEntities;
            // Content lines come before main-material lines; a null HL or ClDj becomes 0, so a
            // line with HL 2.5 and no price gives SL 2.5 and DJ 0.
            foreach (var part in library.CustomRationContents.Where(p => p.CustomRationId == data.Id)
                .Concat(library.CustomRationContentZcs.Where(p => p.CustomRationId == data.Id)))
                data.Materials.Add(new MaterialData { BH = part.MatBH, MC = part.ClMc, GG = part.ClGg, DW = part.ClDw, LB = string.IsNullOrEmpty(part.ClLb) ? "材料" : part.ClLb, SL = (double)(part.HL ?? 0), DJ = (double)(part.ClDj ?? 0) });
            this.InvokeDataHandler(this, new RaldaZa.Framework.Core.EventArgs<RaldaZa.QD2013.QDCommon.InvokeDataObj>(new RaldaZa.QD2013.QDCommon.InvokeDataObj(data)));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked controls are laid out in reverse order of addition, so txtSearch, added last,
        /// takes the top strip first and splitContainer1 fills the rest. The horizontal split puts
        /// the 160-pixel catalog tree above the ration list. Cells cannot be edited, so a double
        /// click raises the invoke instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtSearch = new TextBox();
            this.splitContainer1 = new SplitContainer();
            this.tvClass = new TreeView();
            this.tlRation = new TreeList();
            this.colBh = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colMc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDw = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDj = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlRation)).BeginInit();
            this.SuspendLayout();
            // txtSearch
            this.txtSearch.Dock = DockStyle.Top;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            // splitContainer1
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tvClass);
            this.splitContainer1.Panel2.Controls.Add(this.tlRation);
            this.splitContainer1.Size = new System.Drawing.Size(300, 500);
            this.splitContainer1.SplitterDistance = 160;
            // tvClass
            this.tvClass.Dock = DockStyle.Fill;
            this.tvClass.HideSelection = false;
            this.tvClass.Name = "tvClass";
            this.tvClass.AfterSelect += new TreeViewEventHandler(this.tvClass_AfterSelect);
            // tlRation
            this.tlRation.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.colBh, this.colMc, this.colDw, this.colDj });
            this.tlRation.Dock = DockStyle.Fill;
            this.tlRation.Name = "tlRation";
            this.tlRation.OptionsBehavior.Editable = false;
            this.tlRation.DoubleClick += new EventHandler(this.tlRation_DoubleClick);
            this.colBh.Caption = "编号";
            this.colBh.FieldName = "BH";
            this.colBh.Name = "colBh";
            this.colBh.Visible = true;
            this.colBh.VisibleIndex = 0;
            this.colMc.Caption = "名称";
            this.colMc.FieldName = "MC";
            this.colMc.Name = "colMc";
            this.colMc.Visible = true;
            this.colMc.VisibleIndex = 1;
            this.colDw.Caption = "单位";
            this.colDw.FieldName = "DW";
            this.colDw.Name = "colDw";
            this.colDw.Visible = true;
            this.colDw.VisibleIndex = 2;
            this.colDj.Caption = "单价";
            this.colDj.FieldName = "DJ";
            this.colDj.Name = "colDj";
            this.colDj.Visible = true;
            this.colDj.VisibleIndex = 3;
            // NavigationCustomRsSelect
            this.ClientSize = new System.Drawing.Size(300, 520);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.txtSearch);
            this.Name = "NavigationCustomRsSelect";
            this.Text = "补充定额";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlRation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
