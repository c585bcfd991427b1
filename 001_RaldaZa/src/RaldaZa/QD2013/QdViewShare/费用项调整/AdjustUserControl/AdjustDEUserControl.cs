/*
 * Ration comparison page of the fee adjustment form. It pairs each of the project's rations with
 * the ration of the same code in the check file, which KzjAdjustDede takes from the AdjustForm.
 * The pairs are cached as QdItemCompareResult rows and shown as a flat unbound tree. Values the
 * user types into the tree are read back from node fields by GetQdResults, and BindSource copies
 * them into the cached rows before rebuilding. AdjustSelectedData writes the chosen rows' adjusted
 * quantity and price to the rations. The AdjustDEController is created lazily, and several public
 * methods forward to it without creating it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.费用项调整.Base;
using RaldaZa.QD2013.QdViewShare.费用项调整.Controllers;
using RaldaZa.UIControl;
using System.Linq;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;
namespace RaldaZa.QD2013.QdViewShare.费用项调整.AdjustUserControl {
    public class AdjustDEUserControl : UserControl,IController {
        /// <summary>
        /// Supplies the Document and the active view used for locating codes.
        /// </summary>
        private readonly IDocumentWorkspace workspace;
        /// <summary>
        /// Created by GetController; BtnOKExecute, AllowGetResults, ResetKzjFile and
        /// ResetMethodsParameter use this field directly.
        /// </summary>
        private AdjustDEController adjustDEController;
        private Brush UnselectBrush;
        private Brush UnfocusedSelectBrush;
        private Brush FocusedSelectBrush;
        private float beginColumnX;
        private IContainer components;
        public cxTreeListPlus tlCompareQd;
        private TreeListColumn treeListColumnZYXM;
        private RepositoryItemCheckEdit CheckEditForZYXM;
        private TreeListColumn treeListColumnResult;
        private TreeListColumn treeListColumnKongbai;
        private TreeListColumn treeListColumnZBQD;
        private TreeListColumn treeListColumnZBBM;
        private TreeListColumn treeListColumnZBMC;
        private TreeListColumn treeListColumnZBTZ;
        private TreeListColumn treeListColumnZBDW;
        private TreeListColumn treeListColumnZBSL;
        private TreeListColumn treeListColumnZBDJ;
        private TreeListColumn treeListColumnZBHJ;
        private TreeListColumn treeListColumnZBGG;
        private TreeListColumn treeListColumnTBQD;
        private TreeListColumn treeListColumnChose;
        private RepositoryItemCheckEdit CheckEditForChose;
        private TreeListColumn treeListColumnTBBH;
        private TreeListColumn treeListColumnTBMC;
        private TreeListColumn treeListColumnTBTZ;
        private TreeListColumn treeListColumnTBDW;
        private TreeListColumn treeListColumnKZJSL;
        private TreeListColumn treeListColumnKZJDJ;
        private TreeListColumn treeListColumnKZJHJ;
        private TreeListColumn treeListColumnTBSL;
        private TreeListColumn treeListColumnTBDJ;
        private TreeListColumn treeListColumnTBHJ;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemComboBox repositoryItemComboBox3;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemComboBox repositoryItemComboBox1;
        /// <summary>
        /// Editor swapped in by tlCompareQd_CustomNodeCellEdit for the listed columns of checked
        /// rows.
        /// </summary>
        private RepositoryItemTextEdit riNone;
        private TreeListColumn treeListColumnQDBH;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand38;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand28;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand14;

        /// <summary>
        /// A null workspace document gives null, which Rows treats as a project with no rations.
        /// </summary>
        private RaldaZa.QD2013.Model.Document doc
        {
            get { return (RaldaZa.QD2013.Model.Document)workspace.Document; }
        }
        /// <summary>
        /// The Load handler builds rows before any check file is known, so that first pass shows
        /// every row as 相同; KzjAdjustDede later discards those rows.
        /// </summary>
        public AdjustDEUserControl(IDocumentWorkspace workspace) {
            InitializeComponent();
            this.workspace = workspace;
            this.tlCompareQd.SetNodeValueEvent += DoSetNodeValueEvent;
            this.tlCompareQd.GetNodeValueEvent += DoGetNodeValueEvent;
            this.tlCompareQd.EditValueChanged += CheckEditForChose_EditValueChanged;
            this.tlCompareQd.CustomDrawNodeCell += tlCompareQd_CustomDrawNodeCell;
            this.tlCompareQd.CustomDrawNodeIndicator += tlCompareQd_CustomDrawNodeIndicator;
            // The rows are shown when the page is first shown.
            this.Load += (sender, e) => this.BindSource();
        }

		/// <summary>
		/// Lazily creates the controller once and returns the same instance afterwards.
		/// </summary>
		private AdjustDEController GetController()
		{
			if (adjustDEController == null)
				adjustDEController = new AdjustDEController(workspace);
			return adjustDEController;
		}

		/// <summary>
		/// Node changes are batched between Begin/EndUnboundLoad; positions are reorganized only
		/// after the load ends.
		/// </summary>
		public void RefreshData(bool showAll) {
            tlCompareQd.BeginUnboundLoad();
            tlCompareQd.ClearNodes();
            LoadData(showAll);
            tlCompareQd.EndUnboundLoad();
            tlCompareQd.LocalReorganizeNodePositionRecursively();
            tlCompareQd.ReorganizeNodePositionRecursively();
            tlCompareQd.Refresh();
        }

        /// <summary>
        /// The controller receives the results once through GetResults while its DoneCompare is
        /// false, and on every call through UseOldCxZs. Each call reads the tree anew, so the two
        /// calls get separate lists.
        /// </summary>
        public void GetResults()
        {
            var ctrl = (AdjustDEController)GetController();
            if (ctrl != null)
            {
                if (ctrl.DoneCompare == false)
                {
                    ctrl.GetResults(GetDeResults());
                }
                ctrl.UseOldCxZs(GetDeResults());
            }
        }

        public void LoadData(bool showAll) {
        }

        /// <summary>
        /// Maps a comparison label to its enum value, and anything unknown to 相同. Example: "国标修改"
        /// gives 国标修改, "" gives 相同. Rows only produces 相同, 新增, 数量不同 and 人材机有修改.
        /// </summary>
        private QdItemCompareResultTypes MatchResult(string tempStr)
        {
            switch (tempStr)
            {
                case "相同" :
                    return QdItemCompareResultTypes.相同;
                    break;
                case "新增" :
                    return QdItemCompareResultTypes.新增;
                    break;
                case "删除" :
                    return QdItemCompareResultTypes.删除;
                    break;
                case "数量不同" :
                    return QdItemCompareResultTypes.数量不同;
                    break;
                case "人材机有修改" :
                    return QdItemCompareResultTypes.人材机有修改;
                    break;
                case "国标修改" :
                    return QdItemCompareResultTypes.国标修改;
                    break;
                default :
                    return QdItemCompareResultTypes.相同;
                    break;
            }

        }
        /// <summary>
        /// Builds fresh result objects from the node fields, not the cached rows; BindSource
        /// matches them back by 序号. Only nodes whose XH is a string and whose QDBH is set are read.
        /// Numeric fields are parsed from the strings BindSource stored.
        /// </summary>
        public List<QdItemCompareResult> GetQdResults() {
            var results = new List<QdItemCompareResult>();
            var nodes = from nn in tlCompareQd.NodesIterator.FindNodes(item => (item.GetValue("XH") is string && item.GetValue("QDBH") != null) )
                        select nn;
            foreach (var item in nodes)
            {
                QdItemCompareResult result = new QdItemCompareResult();
                result.SetBool("是否采用_调正前", item.GetBool("CHOSE"));
                result.SetString("序号", item.GetValue("XH").ToString());
                result.编码 = item.GetValue("QDBH")==null?"":item.GetValue("QDBH").ToString();
                result.SetDecimal("工程量",Convert.ToDecimal(item.GetValue("GCL")));
                var tempStr = Convert.ToString(item.GetValue("RESULT"));
                result.SetString("比较结果",tempStr);
                result.SetDecimal("调整后工程量",Convert.ToDecimal(item.GetValue("TZHGCL")));
                result.SetDecimal("调整后综合单价", Convert.ToDecimal(item.GetValue("ZGJ")));
                var mess = Convert.ToString(item.GetValue("BZ"));
                result.SetString("结果说明", mess);
                result.SetBool("是否已调整", item.GetBool("SFYTZ"));
                result.SetString("调整时间", Convert.ToString(item.GetValue("TZSJ")));
                result.SetString("广材编码", Convert.ToString(item.GetValue("GCBM")));
                results.Add(result);
            }
            return results;
        }
        //递归选中子节点
        private void CheckChildNodeByParentNode(TreeListNode nodes) {
            foreach (TreeListNode node in nodes.Nodes)
            {
                node.Checked = nodes.Checked;
                if (node.HasChildren)
                {
                    CheckChildNodeByParentNode(node);
                }
            }
            tlCompareQd.Refresh();
        }
        //递归选中上级节点
        private void CheckParentNodeByChildNode(TreeListNode node) {
            if (node.ParentNode == null) return;
            node.ParentNode.Checked = NextChildNodeSelected(node.ParentNode);
            CheckParentNodeByChildNode(node.ParentNode);
            tlCompareQd.Refresh();
        }
        //判断子节点是否都已经处于选中状态，如果都选中则上级节点应该设置为选中
        private bool NextChildNodeSelected(TreeListNode node) {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                var nodes = node.Nodes[i];
                if (nodes.Checked == false)
                {
                    return false;
                }
                if (nodes.HasChildren)
                {
                    NextChildNodeSelected(nodes);
                }
            }
            tlCompareQd.Refresh();
            return true;
        }
        /// <summary>
        /// A CHOSE edit is not stored as a value; it drives check states. Checking a node also
        /// checks its descendants, then re-evaluates ancestors. Unchecking re-evaluates ancestors
        /// only, so descendants keep their states. Any other field is written to the focused node.
        /// </summary>
        private void DoSetNodeValueEvent(object sender, SetNodeValueEventArgs e) {
            if (e.FieldName == "CHOSE")
            {
                if (e.FocusedNode.Checked)
                {
                    CheckChildNodeByParentNode(e.FocusedNode);
                    CheckParentNodeByChildNode(e.FocusedNode);
                }
                else
                {
                    CheckParentNodeByChildNode(e.FocusedNode);
                }
                tlCompareQd.Refresh();
                return;
            }
            e.FocusedNode.SetValue(e.FieldName, e.Value);
            tlCompareQd.Refresh();
        }

        private void DoGetNodeValueEvent(object sender, GetNodeValueEventArgs e) {
            // A missing value is shown as an empty string.
            e.ResultString = (string)(e.FocusedNode.GetValue(e.FieldName) ?? "");
        }
        void tlCompareQd_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Handled is set for every cell; default painting happens only through the DefaultDraw
            // calls below.
            e.Handled = true;

            switch (e.CellText)
            {
                case "调整类型变更":
                case "工程量相同":
                case "工程量不一致":
                case "工程量清单项相同":
                case "工程量清单项不一致":
                case "工程内容相同":
                case "工程内容不一致":
                case "人材机相同":
                case "人材机不一致":
                case "单价相同":
                case "单价不一致":
                case "子目锁定":
                case "子目已调整":
                    // Cells whose text is one of these labels are drawn centered, then the default
                    // drawing also runs.
                    e.Cache.DrawString(e.CellText, e.Appearance.Font, e.Cache.GetSolidBrush(e.Appearance.ForeColor),
                        e.Bounds, new StringFormat {LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center});
                    e.DefaultDraw();
                    return;
                default :
                    DrawBorderLines(e);
                    // Other cells get the checkbox and message drawing; default drawing is added
                    // only for nodes without children, which covers every row BindSource makes.
                    if (e.Node.Nodes.Count < 1)
                    {
                        e.DefaultDraw();
                    }
                    return;
            }
        }

        /// <summary>
        /// In the CHOSE column of non-root rows, paints a checkbox from node.Checked. The 20x18
        /// bitmap is stretched to the cell bounds. Every cell then goes on to
        /// DisplayMessageInColumn with the row's BZ text.
        /// </summary>
        private void DrawBorderLines(CustomDrawNodeCellEventArgs e)
        {
            if (e.Column == treeListColumnChose && e.Node.GetBool("IS_ROOT") == false)
            {
                Bitmap bmp = new Bitmap(20, 18);
                using (Graphics g = Graphics.FromImage(bmp))
                    e.Cache.Paint.DrawCheckBox(g, new Rectangle(0, 0, 18, 18), e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
                e.Graphics.DrawImage(bmp, e.Bounds);
            }
            DisplayMessageInColumn(e, e.Node.GetValue("BZ") == null ? "" : e.Node.GetValue("BZ").ToString());
        }

        /// <summary>
        /// Acts only on the KONGBAI column of non-root rows. A row with a non-empty XH gets a white
        /// strip over its bottom 3 pixels. Two gray lines are drawn from x 37 and x 86 at the cell
        /// top to x 140 at the bottom; these x values are fixed, not taken from the cell's bounds.
        /// </summary>
        private void DisplayMessageInColumn(CustomDrawNodeCellEventArgs e, string message)
        {
            if (e.Column == treeListColumnKongbai && e.Node.GetBool("IS_ROOT") == false)
            {
                if (e.Node.GetValue("XH").ToString() != "")
                {
                    e.Cache.FillRectangle(e.Cache.GetSolidBrush(Color.White),
                                           new Rectangle(e.Bounds.X, e.Bounds.Bottom - 2, e.Bounds.Width, 3));
                }
                int l = e.Bounds.Left;
                int t = e.Bounds.Top;
                int w = e.Bounds.Width;
                int h = e.Bounds.Height - 1;
                Point bl = new Point(37, e.Bounds.Top);
                Point br = new Point(86, e.Bounds.Top);
                Point tr = new Point(140, e.Bounds.Bottom - 1);
                e.Graphics.DrawLine(Pens.Gray, bl, tr);
                e.Graphics.DrawLine(Pens.Gray, br, tr);
                // This one message is drawn in red over the full cell height; all others in black
                // over the height less one pixel.
                if (message == "调整错误的记录已删除.")
                {
                    e.Graphics.DrawString(message, e.Column.AppearanceCell.Font, Brushes.Red,
                        new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height), new StringFormat { LineAlignment = StringAlignment.Center, });
                    return;
                }
                e.Graphics.DrawString(message, e.Column.AppearanceCell.Font, Brushes.Black,
                        new Rectangle(l, t, w, h), new StringFormat { LineAlignment = StringAlignment.Center, });
            }
        }

        private void tlCompareQd_CustomDrawNodeIndicator(object sender, CustomDrawNodeIndicatorEventArgs e) {
        }

        /// <summary>
        /// For checked rows, the listed columns use riNone in place of their own editors; unchecked
        /// rows keep the column editors. Columns are matched by Name.
        /// </summary>
        private void tlCompareQd_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e) {
            if (e.Node.Checked)
            {
                if (e.Column.Name == treeListColumnZYXM.Name || e.Column.Name == treeListColumnZBQD.Name
                    || e.Column.Name == treeListColumnZBBM.Name || e.Column.Name == treeListColumnZBMC.Name
                        || e.Column.Name == treeListColumnZBTZ.Name || e.Column.Name == treeListColumnZBGG.Name
                            || e.Column.Name == treeListColumnZBDW.Name || e.Column.Name == treeListColumnZBSL.Name
                                || e.Column.Name == treeListColumnZBDJ.Name || e.Column.Name == treeListColumnZBHJ.Name
                                    || e.Column.Name == treeListColumnTBQD.Name || e.Column.Name == treeListColumnTBBH.Name
                                        || e.Column.Name == treeListColumnTBMC.Name || e.Column.Name == treeListColumnTBTZ.Name
                                            || e.Column.Name == treeListColumnTBDW.Name || e.Column.Name == treeListColumnKZJSL.Name
                                                || e.Column.Name == treeListColumnKZJDJ.Name || e.Column.Name == treeListColumnKZJHJ.Name
                                                    || e.Column.Name == treeListColumnTBSL.Name || e.Column.Name == treeListColumnTBDJ.Name
                                                        || e.Column.Name == treeListColumnTBHJ.Name
                    )
                {
                    e.RepositoryItem = riNone;
                }
            }
        }

        private void tlCompareQd_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e) {
            e.Appearance.ForeColor = Color.Black;
        }

        /// <summary>
        /// Wired to the tree's EditValueChanged. The focused node's Checked becomes the opposite of
        /// its stored CHOSE value. Example: CHOSE "True" leaves the node unchecked.
        /// </summary>
        private void CheckEditForChose_EditValueChanged(object sender, EventArgs e) {
            tlCompareQd.CloseEditor();
            var value =Convert.ToBoolean( tlCompareQd.FocusedNode.GetValue("CHOSE"));
            foreach (TreeListNode item in tlCompareQd.GetNodeList())
            {
                if (item == tlCompareQd.FocusedNode)
                    item.Checked = !value;
            }
            tlCompareQd.Refresh();
            tlCompareQd.ReorganizeNodePositionRecursively();
            tlCompareQd.LocalReorganizeNodePositionRecursively();
        }

		/// <summary>
		/// A project whose XghtzFile has a contrast file is refused with a message. Otherwise the
		/// controller is ensured and the adjustment runs with the current time.
		/// </summary>
		public void BtnOK(bool showAll, bool recordMemento)
		{
			if (workspace.Document.XghtzFile.HasConFile)
			{
				MessageBox.Show("本项目为对比结果固定项目,不可进行调整!", "提示");
				return;
			}
			GetController();
			BtnOKExecute(DateTime.Now, showAll, recordMemento);
	}

		/// <summary>
		/// Needs the controller to exist already; BtnOK, GetResults or GetController create it.
		/// </summary>
		public void BtnOKExecute(DateTime dt, bool showAll, bool recordMemento)
		{
			adjustDEController.BtnOk(dt, showAll, recordMemento);
	}
		public void BtnCancle()
		{
		}

		/// <summary>
		/// Like ResetKzjFile and ResetMethodsParameter below, this forwards to adjustDEController
		/// without creating it.
		/// </summary>
		public void AllowGetResults(bool allowGetResults)
		{
            adjustDEController.AllowGetResults(allowGetResults);
		}
        public void ResetKzjFile(Document kzjdoc,bool kzjFileADWQF)
        {
            adjustDEController.ResetKzjFile(kzjdoc,kzjFileADWQF);
        }

        public void ResetMethodsParameter()
        {
            adjustDEController.ResetMethodsParameter();
        }

        private void tlCompareQd_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e) {
            DevExpress.XtraTreeList.TreeListHitInfo hitInfo = tlCompareQd.CalcHitInfo(e.Location);
            // Acts only on a double click in the RESULT column of a leaf row.
            if (hitInfo.InRow && (hitInfo.Column == treeListColumnResult) && hitInfo.Node.HasChildren == false)
            {
                // QDBH holds the ration code even though its column is not visible.
                var qdBH = hitInfo.Node.GetValue("QDBH");
                if (qdBH == null)
                {
                    return;
                }
                // The code is located only when the active view is a quota view.
                var current = this.workspace.ActiveExpansionView.AsQdView();
                if (current != null)
                {
                    current.LocateQuota(qdBH.ToString());
                }
            }
        }

        /// <summary>
        /// Checks leaf nodes only; parents keep their state. No propagation or repaint happens,
        /// since DoSetNodeValueEvent is not involved.
        /// </summary>
        public void CheckAll() {
            foreach (TreeListNode item in tlCompareQd.GetNodeList())
            {
                if (item.Nodes.Count > 0)
                {
                    continue;
                }
                item.Checked = true;
            }
        }

        /// <summary>
        /// Unchecks leaf nodes only, with no propagation or repaint, like CheckAll.
        /// </summary>
        public void UncheckAll() {
            foreach (TreeListNode item in tlCompareQd.GetNodeList())
            {
                if (item.Nodes.Count > 0)
                {
                    continue;
                }
                item.Checked = false;
            }
        }

        public string AdjustTypeName() {
            return "";
        }
	    TreeList IController.GetTreeList()
	    {
		    return tlCompareQd;
	    }

	    public void SetShowAll()
	    {
	    }

	    /// <summary>
	    /// Reads the current tree nodes, through GetQdResults.
	    /// </summary>
	    public List<QdItemCompareResult> GetDeResults()
	    {
		    return GetQdResults();
	    }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CustomNodeCellEdit, NodeCellStyle and MouseDoubleClick are wired here; the other tree
        /// handlers are wired in the constructor.
        /// </summary>
        private void InitializeComponent() {
            this.tlCompareQd = new cxTreeListPlus();
            this.treeListBand7 = new TreeListBand();
            this.treeListBand38 = new TreeListBand();
            this.treeListBand9 = new TreeListBand();
            this.treeListBand28 = new TreeListBand();
            this.treeListBand1 = new TreeListBand();
            this.treeListBand2 = new TreeListBand();
            this.treeListBand3 = new TreeListBand();
            this.treeListBand4 = new TreeListBand();
            this.treeListBand5 = new TreeListBand();
            this.treeListBand6 = new TreeListBand();
            this.treeListBand14 = new TreeListBand();
            this.treeListColumnChose = new TreeListColumn();
            this.treeListColumnZYXM = new TreeListColumn();
            this.treeListColumnResult = new TreeListColumn();
            this.treeListColumnKongbai = new TreeListColumn();
            this.treeListColumnQDBH = new TreeListColumn();
            this.treeListColumnZBQD = new TreeListColumn();
            this.treeListColumnZBBM = new TreeListColumn();
            this.treeListColumnZBMC = new TreeListColumn();
            this.treeListColumnZBTZ = new TreeListColumn();
            this.treeListColumnZBGG = new TreeListColumn();
            this.treeListColumnZBDW = new TreeListColumn();
            this.treeListColumnZBSL = new TreeListColumn();
            this.treeListColumnZBDJ = new TreeListColumn();
            this.treeListColumnZBHJ = new TreeListColumn();
            this.treeListColumnTBQD = new TreeListColumn();
            this.treeListColumnTBBH = new TreeListColumn();
            this.treeListColumnTBMC = new TreeListColumn();
            this.treeListColumnTBTZ = new TreeListColumn();
            this.treeListColumnTBDW = new TreeListColumn();
            this.treeListColumnKZJSL = new TreeListColumn();
            this.treeListColumnKZJDJ = new TreeListColumn();
            this.treeListColumnKZJHJ = new TreeListColumn();
            this.treeListColumnTBSL = new TreeListColumn();
            this.treeListColumnTBDJ = new TreeListColumn();
            this.treeListColumnTBHJ = new TreeListColumn();
            this.CheckEditForChose = new RepositoryItemCheckEdit();
            this.CheckEditForZYXM = new RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.repositoryItemComboBox1 = new RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new RepositoryItemComboBox();
            this.repositoryItemComboBox3 = new RepositoryItemComboBox();
            this.repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new RepositoryItemTextEdit();
            this.riNone = new RepositoryItemTextEdit();
            ((ISupportInitialize)(this.tlCompareQd)).BeginInit();
            ((ISupportInitialize)(this.CheckEditForChose)).BeginInit();
            ((ISupportInitialize)(this.CheckEditForZYXM)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((ISupportInitialize)(this.riNone)).BeginInit();
            this.SuspendLayout();
            // 
            // tlCompareQd
            // 
            this.tlCompareQd.Bands.AddRange(new TreeListBand[] {
                this.treeListBand7,
                this.treeListBand38,
                this.treeListBand9,
                this.treeListBand28,
                this.treeListBand1,
                this.treeListBand2,
                this.treeListBand3,
                this.treeListBand4,
                this.treeListBand5,
                this.treeListBand6,
                this.treeListBand14});
            this.tlCompareQd.Columns.AddRange(new TreeListColumn[] {
                this.treeListColumnChose,
                this.treeListColumnZYXM,
                this.treeListColumnResult,
                this.treeListColumnKongbai,
                this.treeListColumnQDBH,
                this.treeListColumnZBQD,
                this.treeListColumnZBBM,
                this.treeListColumnZBMC,
                this.treeListColumnZBTZ,
                this.treeListColumnZBGG,
                this.treeListColumnZBDW,
                this.treeListColumnZBSL,
                this.treeListColumnZBDJ,
                this.treeListColumnZBHJ,
                this.treeListColumnTBQD,
                this.treeListColumnTBBH,
                this.treeListColumnTBMC,
                this.treeListColumnTBTZ,
                this.treeListColumnTBDW,
                this.treeListColumnKZJSL,
                this.treeListColumnKZJDJ,
                this.treeListColumnKZJHJ,
                this.treeListColumnTBSL,
                this.treeListColumnTBDJ,
                this.treeListColumnTBHJ});
            this.tlCompareQd.Dock = DockStyle.Fill;
            this.tlCompareQd.Location = new Point(0, 0);
            this.tlCompareQd.Name = "tlCompareQd";
            this.tlCompareQd.RepositoryItems.AddRange(new RepositoryItem[] {
                this.CheckEditForChose,
                this.CheckEditForZYXM,
                this.repositoryItemCheckEdit1,
                this.repositoryItemComboBox1,
                this.repositoryItemComboBox2,
                this.repositoryItemComboBox3,
                this.repositoryItemMemoEdit1,
                this.repositoryItemTextEdit1,
                this.repositoryItemTextEdit2,
                this.riNone});
            this.tlCompareQd.TabIndex = 0;
            this.tlCompareQd.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.tlCompareQd_CustomNodeCellEdit);
            this.tlCompareQd.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(this.tlCompareQd_NodeCellStyle);
            this.tlCompareQd.MouseDoubleClick += new MouseEventHandler(this.tlCompareQd_MouseDoubleClick);
            // 
            // bands
            // 
            this.treeListBand7.Name = "treeListBand7";
            this.treeListBand38.Name = "treeListBand38";
            this.treeListBand9.Name = "treeListBand9";
            this.treeListBand28.Name = "treeListBand28";
            this.treeListBand1.Name = "treeListBand1";
            this.treeListBand2.Name = "treeListBand2";
            this.treeListBand3.Name = "treeListBand3";
            this.treeListBand4.Name = "treeListBand4";
            this.treeListBand5.Name = "treeListBand5";
            this.treeListBand6.Name = "treeListBand6";
            this.treeListBand14.Name = "treeListBand14";
            // 
            // columns
            // 
            this.treeListColumnChose.ColumnEdit = this.CheckEditForChose;
            this.treeListColumnChose.FieldName = "CHOSE";
            this.treeListColumnChose.Name = "treeListColumnChose";
            this.treeListColumnChose.Visible = true;
            this.treeListColumnZYXM.ColumnEdit = this.CheckEditForZYXM;
            this.treeListColumnZYXM.FieldName = "ZYXM";
            this.treeListColumnZYXM.Name = "treeListColumnZYXM";
            this.treeListColumnZYXM.Visible = true;
            this.treeListColumnResult.FieldName = "RESULT";
            this.treeListColumnResult.Name = "treeListColumnResult";
            this.treeListColumnResult.Visible = true;
            this.treeListColumnKongbai.FieldName = "KONGBAI";
            this.treeListColumnKongbai.Name = "treeListColumnKongbai";
            this.treeListColumnKongbai.Visible = true;
            this.treeListColumnQDBH.FieldName = "QDBH";
            this.treeListColumnQDBH.Name = "treeListColumnQDBH";
            this.treeListColumnZBQD.FieldName = "ZBQD";
            this.treeListColumnZBQD.Name = "treeListColumnZBQD";
            this.treeListColumnZBQD.Visible = true;
            this.treeListColumnZBBM.FieldName = "ZBBM";
            this.treeListColumnZBBM.Name = "treeListColumnZBBM";
            this.treeListColumnZBBM.Visible = true;
            this.treeListColumnZBMC.FieldName = "ZBMC";
            this.treeListColumnZBMC.Name = "treeListColumnZBMC";
            this.treeListColumnZBMC.Visible = true;
            this.treeListColumnZBTZ.FieldName = "ZBTZ";
            this.treeListColumnZBTZ.Name = "treeListColumnZBTZ";
            this.treeListColumnZBTZ.Visible = true;
            this.treeListColumnZBGG.FieldName = "ZBGG";
            this.treeListColumnZBGG.Name = "treeListColumnZBGG";
            this.treeListColumnZBGG.Visible = true;
            this.treeListColumnZBDW.FieldName = "ZBDW";
            this.treeListColumnZBDW.Name = "treeListColumnZBDW";
            this.treeListColumnZBDW.Visible = true;
            this.treeListColumnZBSL.FieldName = "ZBSL";
            this.treeListColumnZBSL.Name = "treeListColumnZBSL";
            this.treeListColumnZBSL.Visible = true;
            this.treeListColumnZBDJ.FieldName = "ZBDJ";
            this.treeListColumnZBDJ.Name = "treeListColumnZBDJ";
            this.treeListColumnZBDJ.Visible = true;
            this.treeListColumnZBHJ.FieldName = "ZBHJ";
            this.treeListColumnZBHJ.Name = "treeListColumnZBHJ";
            this.treeListColumnZBHJ.Visible = true;
            this.treeListColumnTBQD.FieldName = "TBQD";
            this.treeListColumnTBQD.Name = "treeListColumnTBQD";
            this.treeListColumnTBQD.Visible = true;
            this.treeListColumnTBBH.FieldName = "TBBH";
            this.treeListColumnTBBH.Name = "treeListColumnTBBH";
            this.treeListColumnTBBH.Visible = true;
            this.treeListColumnTBMC.FieldName = "TBMC";
            this.treeListColumnTBMC.Name = "treeListColumnTBMC";
            this.treeListColumnTBMC.Visible = true;
            this.treeListColumnTBTZ.FieldName = "TBTZ";
            this.treeListColumnTBTZ.Name = "treeListColumnTBTZ";
            this.treeListColumnTBTZ.Visible = true;
            this.treeListColumnTBDW.FieldName = "TBDW";
            this.treeListColumnTBDW.Name = "treeListColumnTBDW";
            this.treeListColumnTBDW.Visible = true;
            this.treeListColumnKZJSL.FieldName = "KZJSL";
            this.treeListColumnKZJSL.Name = "treeListColumnKZJSL";
            this.treeListColumnKZJSL.Visible = true;
            this.treeListColumnKZJDJ.FieldName = "KZJDJ";
            this.treeListColumnKZJDJ.Name = "treeListColumnKZJDJ";
            this.treeListColumnKZJDJ.Visible = true;
            this.treeListColumnKZJHJ.FieldName = "KZJHJ";
            this.treeListColumnKZJHJ.Name = "treeListColumnKZJHJ";
            this.treeListColumnKZJHJ.Visible = true;
            this.treeListColumnTBSL.FieldName = "TBSL";
            this.treeListColumnTBSL.Name = "treeListColumnTBSL";
            this.treeListColumnTBSL.Visible = true;
            this.treeListColumnTBDJ.FieldName = "TBDJ";
            this.treeListColumnTBDJ.Name = "treeListColumnTBDJ";
            this.treeListColumnTBDJ.Visible = true;
            this.treeListColumnTBHJ.FieldName = "TBHJ";
            this.treeListColumnTBHJ.Name = "treeListColumnTBHJ";
            this.treeListColumnTBHJ.Visible = true;
            // 
            // repository items
            // 
            this.CheckEditForChose.Name = "CheckEditForChose";
            this.CheckEditForZYXM.Name = "CheckEditForZYXM";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.riNone.Name = "riNone";
            // 
            // AdjustDEUserControl
            // 
            this.Controls.Add(this.tlCompareQd);
            this.Name = "AdjustDEUserControl";
            ((ISupportInitialize)(this.tlCompareQd)).EndInit();
            ((ISupportInitialize)(this.CheckEditForChose)).EndInit();
            ((ISupportInitialize)(this.CheckEditForZYXM)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((ISupportInitialize)(this.riNone)).EndInit();
            this.ResumeLayout(false);
        }

        #region 定额比对行的绑定与调整

        /// <summary>
        /// Check file set by KzjAdjustDede. While it is null, every row compares as 相同 and its
        /// adjusted values equal the ration's own.
        /// </summary>
        private Document _kzjDocument;
        /// <summary>
        /// Cached rows, built once by Rows. Only KzjAdjustDede clears the cache, so typed choices
        /// survive BindSource rebuilds.
        /// </summary>
        private List<QdItemCompareResult> _rows;

        /// <summary>
        /// The page's tree, as the form names it.
        /// </summary>
        public cxTreeListPlus tlDEHD { get { return tlCompareQd; } }

        /// <summary>
        /// Commits the open cell editor to its node so GetQdResults sees the typed value.
        /// </summary>
        public void TryPostEditor()
        {
            tlCompareQd.PostEditor();
        }

        /// <summary>
        /// The comparison rows: each ration of the project (an item under a bill item) with the
        /// check file's ration of the same code. A row's adjusted quantity and unit price
        /// (调整后工程量, 调整后综合单价) start at the check file's, or at the ration's own without one.
        /// </summary>
        private List<QdItemCompareResult> Rows()
        {
            // The cached list is returned as it is, even if the documents changed since it was
            // built.
            if (_rows != null) return _rows;
            _rows = new List<QdItemCompareResult>();
            // Rations are the Xms whose parent is an XmItem.
            var own = doc == null ? new List<XmItem>() : doc.Xms.Where(x => x.Parent is XmItem).ToList();
            var check = _kzjDocument == null ? new List<XmItem>() : _kzjDocument.Xms.Where(x => x.Parent is XmItem).ToList();
            int xh = 0;
            foreach (var item in own)
            {
                // Pairs by code with the first match. Duplicate codes in the check file pair with
                // their first; check rations without an own counterpart never become rows.
                var pair = check.FirstOrDefault(x => x.BH == item.BH);
                var row = new QdItemCompareResult(item, pair);
                row.编码 = item.BH;
                // 序号 runs 1, 2, 3... in ration order.
                row.SetString("序号", (++xh).ToString());
                row.SetBool("是否采用_调正前", false);
                row.SetDecimal("工程量", (decimal)item.SL);
                // Quantity is tested before price, both with a 1e-6 tolerance. Example: own SL 10
                // with check SL 12 gives 数量不同 even if the prices differ too; equal SL with DJ 5
                // against 5.5 gives 人材机有修改; no pair gives 新增.
                string result = _kzjDocument == null ? "相同" : pair == null ? "新增"
                    : Math.Abs(pair.SL - item.SL) > 1e-6 ? "数量不同" : Math.Abs(pair.DJ - item.DJ) > 1e-6 ? "人材机有修改" : "相同";
                row.SetString("比较结果", result);
                row.ResultType = MatchResult(result);
                // Example: own SL 10 with a paired SL 12 starts the adjusted quantity at 12.
                row.SetDecimal("调整后工程量", (decimal)(pair != null ? pair.SL : item.SL));
                row.SetDecimal("调整后综合单价", (decimal)(pair != null ? pair.DJ : item.DJ));
                row.SetString("结果说明", "");
                row.SetBool("是否已调整", false);
                _rows.Add(row);
            }
            return _rows;
        }

        /// <summary>
        /// Shows the rows again: the choices and adjusted values typed into the tree are first taken
        /// into the rows (GetQdResults reads them from the nodes), so they stay.
        /// </summary>
        public void BindSource()
        {
            // A tree with no nodes, as on the first show, has nothing typed to keep.
            var typed = tlCompareQd.Nodes.Count > 0 ? GetQdResults() : new List<QdItemCompareResult>();
            foreach (var row in Rows())
            {
                // Typed values go back to the row with the same 序号, which is the row at the same
                // position.
                var now = typed.FirstOrDefault(t => Equals(t.GetNamedValue("序号"), row.GetNamedValue("序号")));
                if (now == null) continue;
                row.SetBool("是否采用_调正前", (bool)now.GetNamedValue("是否采用_调正前"));
                row.SetDecimal("调整后工程量", (decimal)now.GetNamedValue("调整后工程量"));
                row.SetDecimal("调整后综合单价", (decimal)now.GetNamedValue("调整后综合单价"));
            }
            tlCompareQd.BeginUnboundLoad();
            tlCompareQd.ClearNodes();
            foreach (var row in Rows())
            {
                // Each row becomes a top-level node, so the list is flat.
                var node = tlCompareQd.AppendNode(null, null);
                node.Tag = row;
                // Only a stored true counts as chosen; a missing value is not chosen.
                bool chosen = Equals(row.GetNamedValue("是否采用_调正前"), true);
                node.SetValue("CHOSE", chosen.ToString());
                node.Checked = chosen;
                node.SetValue("XH", (string)row.GetNamedValue("序号"));
                node.SetValue("QDBH", row.编码);
                // TB fields come from Value1 and KZJ fields from Value2; a missing item shows as
                // empty text.
                node.SetValue("TBBH", row.Value1 == null ? "" : row.Value1.BH);
                node.SetValue("TBMC", row.MC);
                node.SetValue("TBDW", row.DW);
                node.SetValue("GCL", Convert.ToString(row.GetNamedValue("工程量")));
                node.SetValue("TBSL", row.Value1 == null ? "" : row.Value1.SL.ToString());
                node.SetValue("TBDJ", row.Value1 == null ? "" : row.Value1.DJ.ToString());
                node.SetValue("KZJSL", row.Value2 == null ? "" : row.Value2.SL.ToString());
                node.SetValue("KZJDJ", row.Value2 == null ? "" : row.Value2.DJ.ToString());
                node.SetValue("RESULT", (string)row.GetNamedValue("比较结果"));
                node.SetValue("TZHGCL", Convert.ToString(row.GetNamedValue("调整后工程量")));
                node.SetValue("ZGJ", Convert.ToString(row.GetNamedValue("调整后综合单价")));
                node.SetValue("BZ", (string)row.GetNamedValue("结果说明"));
                node.SetValue("SFYTZ", Convert.ToString(row.GetNamedValue("是否已调整")));
                node.SetValue("TZSJ", Convert.ToString(row.GetNamedValue("调整时间")));
                node.SetValue("GCBM", "");
                // Marks every row as non-root, so the checkbox and message drawing apply to all of
                // them.
                node.SetValue("IS_ROOT", "False");
            }
            tlCompareQd.EndUnboundLoad();
        }

        /// <summary>
        /// Writes each row's remark (结果说明): adjusted, or the kind of difference.
        /// </summary>
        public void HuboRemarkRefresh()
        {
            // Each remark becomes 已调整 for adjusted rows, otherwise the comparison result, and
            // Workload mirrors it. The remarks land on the cached rows; nodes take their BZ from
            // the rows when BindSource next runs.
            foreach (var row in Rows())
            {
                row.SetString("结果说明", Equals(row.GetNamedValue("是否已调整"), true) ? "已调整" : (string)row.GetNamedValue("比较结果"));
                row.Workload = (string)row.GetNamedValue("结果说明");
            }
            tlCompareQd.Refresh();
        }

        /// <summary>
        /// Gives each chosen ration its adjusted quantity and unit price; the row is then marked
        /// adjusted (with the time) and the project changed. Returns the number adjusted.
        /// </summary>
        public int AdjustSelectedData(bool recordMemento)
        {
            // Choices are read from the cached rows. Tree edits reach them only through
            // BindSource, so run it first to apply what was typed.
            int count = 0;
            foreach (var row in Rows())
            {
                // Skips rows without a Value1 and rows not chosen.
                if (row.Value1 == null || !Equals(row.GetNamedValue("是否采用_调正前"), true)) continue;
                row.Value1.AdjustValueTo(AdjustValueType.数量, Convert.ToDouble(row.GetNamedValue("调整后工程量")));
                row.Value1.AdjustValueTo(AdjustValueType.单价, Convert.ToDouble(row.GetNamedValue("调整后综合单价")));
                row.SetBool("是否已调整", true);
                // An adjusted row is unchosen, so a second call leaves it alone.
                row.SetBool("是否采用_调正前", false);
                row.SetString("调整时间", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                count++;
            }
            // Example: two chosen rows return 2 and mark the document modified; none return 0 and
            // leave it untouched.
            if (count > 0)
                doc.IsModified = true;
            return count;
        }

        /// <summary>
        /// 核对定额: compares the project's rations with the check file the form loaded, and shows the rows.
        /// </summary>
        public void KzjAdjustDede(bool isKzjFileJDYZ, bool recordMemento)
        {
            // Outside an AdjustForm the check file is null and every row compares as 相同.
            var form = this.FindForm() as AdjustForm;
            _kzjDocument = form == null ? null : form.kzjdoc;
            // Dropping the cache makes the next Rows build pairs against the new check file.
            _rows = null;
            // Clearing the nodes first keeps BindSource from carrying old typed values onto the
            // new rows.
            tlCompareQd.ClearNodes();
            BindSource();
            HuboRemarkRefresh();
            // The remarks are written before the results are handed to the controller.
            GetResults();
        }

        #endregion
	}
}
