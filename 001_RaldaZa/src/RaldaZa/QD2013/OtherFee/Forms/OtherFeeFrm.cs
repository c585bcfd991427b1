/*
 * Shows the active catalog's other-fee table (FyTableType.FyQt) in a tree list and lets the user
 * edit each fee's base expression in a popup variable panel. Init subscribes to the workspace's
 * page and catalog change events. Each of those events, and each explicit refresh, re-reads the
 * table through RefreshData, which binds the tree and caches the fees for the panel. Opening the
 * base column's editor loads the focused fee into popForm, and closing it writes the edited
 * expression back through PerformValueChange. The ISysVarPopup members answer the panel's
 * questions about fee lists, info items and origin filters, and the two expansion classes create
 * one such form per page.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.费用编辑.Forms.Shared;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System.Collections;
using System.Linq;
using RaldaZa.QD2013;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using 费用编辑.Forms;

namespace RaldaZa.QD2013.OtherFee.Forms
{
    public class OtherFeeFrm : BaseFeeForm, ISysVarPopup
    {
        readonly Hashtable htable = new Hashtable();

        /// <summary>
        /// The current table's fees seen as IInfoItem; set by RefreshData and null when there is no
        /// table, in which case GetInfoItems hands out an empty list instead.
        /// </summary>
        private IEnumerable<IInfoItem> QntFeeItems;

        /// <summary>
        /// Hosts popForm as its only child; MyPop1 depends on the panel staying at Controls[0].
        /// </summary>
        public PopupContainerControl PopControl;

        /// <summary>
        /// A single panel instance serves every popup of the base column, so QueryPopUp must reload
        /// it for the focused fee each time it opens.
        /// </summary>
        private SysVarsPopForm popForm;

        private IContainer components;

        private System.Windows.Forms.Panel panel1;

        private RepositoryItemButtonEdit repositoryItemButtonEdit1;

        private RepositoryItemButtonEdit repositoryItemButtonEdit2;

        /// <summary>
        /// The fee grid; InitializeComponent also makes it the base form's OperatingTreeList and
        /// routes its SetNodeValue edits to SetNodeValueAsStep.
        /// </summary>
        public RaldaZa.UIControl.cxTreeList tlCostFee;

        private RepositoryItemCheckEdit repositoryItemCheckEdit1;

        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton8;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton9;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton12;

        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private RepositoryItemTextEdit repositoryItemTextEdit5;
        private RepositoryItemTextEdit repositoryItemTextEdit6;
        private RepositoryItemTextEdit repositoryItemTextEdit7;
        private RepositoryItemTextEdit repositoryItemTextEdit8;
        private RepositoryItemTextEdit repositoryItemTextEdit9;
        private RepositoryItemTextEdit repositoryItemTextEdit10;
        private RepositoryItemTextEdit repositoryItemTextEdit11;
        private RepositoryItemTextEdit repositoryItemTextEdit12;
        private RepositoryItemTextEdit repositoryItemTextEdit13;
        private RepositoryItemTextEdit repositoryItemTextEdit14;
        private RepositoryItemTextEdit repositoryItemTextEdit15;
        private RepositoryItemTextEdit repositoryItemTextEdit16;
        private RepositoryItemTextEdit repositoryItemTextEdit17;
        private RepositoryItemTextEdit repositoryItemTextEdit18;
        private RepositoryItemTextEdit repositoryItemTextEdit19;
        private RepositoryItemTextEdit repositoryItemTextEdit20;
        private RepositoryItemTextEdit repositoryItemTextEdit21;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;

        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListColumn treeListColumn8;
        private TreeListColumn treeListColumn9;
        private TreeListColumn treeListColumn10;
        private TreeListColumn treeListColumn11;
        private TreeListColumn treeListColumn12;

        private RepositoryItemTextEdit repositoryItemTextEdit22;
        private RepositoryItemTextEdit repositoryItemTextEdit23;
        private RepositoryItemTextEdit repositoryItemTextEdit24;
        private RepositoryItemTextEdit repositoryItemTextEdit25;
        private RepositoryItemTextEdit repositoryItemTextEdit26;
        private RepositoryItemTextEdit repositoryItemTextEdit27;
        private RepositoryItemTextEdit repositoryItemTextEdit28;
        private RepositoryItemTextEdit repositoryItemTextEdit29;
        private RepositoryItemTextEdit repositoryItemTextEdit30;
        private RepositoryItemTextEdit repositoryItemTextEdit31;
        private RepositoryItemMemoEdit repositoryItemMemoEdit2;

        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButton13;
        private ToolStripSeparator toolStripSeparator6;

        private TreeListColumn treeListColumn13;
        private TreeListColumn treeListColumn14;
        private TreeListColumn treeListColumn15;
        private TreeListColumn treeListColumn16;
        private TreeListColumn treeListColumn17;
        private TreeListColumn treeListColumn18;
        private TreeListColumn treeListColumn19;
        private TreeListColumn treeListColumn20;
        private TreeListColumn treeListColumn21;
        private TreeListColumn treeListColumn22;
        private TreeListColumn treeListColumn23;
        private TreeListColumn treeListColumn24;
        private TreeListColumn treeListColumn25;
        private TreeListColumn treeListColumn26;
        private TreeListColumn treeListColumn27;
        private TreeListColumn treeListColumn28;
        private TreeListColumn treeListColumn29;
        private TreeListColumn treeListColumn30;
        private TreeListColumn treeListColumn31;
        private TreeListColumn treeListColumn32;
        private TreeListColumn treeListColumn33;
        private TreeListColumn treeListColumn34;
        private TreeListColumn treeListColumn35;
        private TreeListColumn treeListColumn36;
        private TreeListColumn treeListColumn37;
        private TreeListColumn treeListColumn38;
        private TreeListColumn treeListColumn39;
        private TreeListColumn treeListColumn40;
        private TreeListColumn treeListColumn41;
        private TreeListColumn treeListColumn42;
        private TreeListColumn treeListColumn43;
        private TreeListColumn treeListColumn44;
        private TreeListColumn treeListColumn45;
        private TreeListColumn treeListColumn46;
        private TreeListColumn treeListColumn47;
        private TreeListColumn treeListColumn48;
        private TreeListColumn treeListColumn49;
        private TreeListColumn treeListColumn50;
        private TreeListColumn treeListColumn51;
        private TreeListColumn treeListColumn52;

        private RepositoryItemComboBox repositoryItemComboBox1;

        private TreeListColumn treeListColumn53;
        private TreeListColumn treeListColumn54;
        private TreeListColumn treeListColumn55;
        private TreeListColumn treeListColumn56;
        private TreeListColumn treeListColumn57;
        private TreeListColumn treeListColumn58;
        private TreeListColumn treeListColumn59;
        private TreeListColumn treeListColumn60;
        private TreeListColumn treeListColumn61;
        private TreeListColumn treeListColumn62;
        private TreeListColumn treeListColumn63;
        private TreeListColumn treeListColumn64;
        private TreeListColumn treeListColumn65;
        private TreeListColumn treeListColumn66;
        private TreeListColumn treeListColumn67;
        private TreeListColumn treeListColumn68;
        private TreeListColumn treeListColumn69;
        private TreeListColumn treeListColumn70;
        private TreeListColumn treeListColumn71;
        private TreeListColumn treeListColumn72;
        private TreeListColumn treeListColumn73;
        private TreeListColumn treeListColumn74;
        private TreeListColumn treeListColumn75;
        private TreeListColumn treeListColumn76;
        private TreeListColumn treeListColumn77;
        private TreeListColumn treeListColumn78;
        private TreeListColumn treeListColumn79;
        private TreeListColumn treeListColumn80;
        private TreeListColumn treeListColumn81;
        private TreeListColumn treeListColumn82;
        private TreeListColumn treeListColumn83;
        private TreeListColumn treeListColumn84;
        private TreeListColumn treeListColumn85;
        private TreeListColumn treeListColumn86;
        private TreeListColumn treeListColumn87;
        private TreeListColumn treeListColumn88;
        private TreeListColumn treeListColumn89;
        private TreeListColumn treeListColumn90;
        private TreeListColumn treeListColumn91;
        private TreeListColumn treeListColumn92;
        private TreeListColumn treeListColumn93;
        private TreeListColumn treeListColumn94;
        private TreeListColumn treeListColumn95;
        private TreeListColumn treeListColumn96;
        private TreeListColumn treeListColumn97;
        private TreeListColumn treeListColumn98;
        private TreeListColumn treeListColumn99;
        private TreeListColumn treeListColumn100;
        private TreeListColumn treeListColumn101;
        private TreeListColumn treeListColumn102;
        private TreeListColumn treeListColumn103;
        private TreeListColumn treeListColumn104;
        private TreeListColumn treeListColumn105;
        private TreeListColumn treeListColumn106;
        private TreeListColumn treeListColumn107;
        private TreeListColumn treeListColumn108;
        private TreeListColumn treeListColumn109;
        private TreeListColumn treeListColumn110;
        private TreeListColumn treeListColumn111;
        private TreeListColumn treeListColumn112;
        private TreeListColumn treeListColumn113;
        private TreeListColumn treeListColumn114;
        private TreeListColumn treeListColumn115;
        private TreeListColumn treeListColumn116;
        private TreeListColumn treeListColumn117;

        private ToolStripButton toolStripButton14;
        private ToolStripButton toolStripButton15;
        private ToolStripButton toolStripButton16;

        private TreeListColumn treeListColumn118;
        private TreeListColumn treeListColumn119;
        private TreeListColumn treeListColumn120;
        private TreeListColumn treeListColumn121;
        private TreeListColumn treeListColumn122;
        private TreeListColumn treeListColumn123;
        private TreeListColumn treeListColumn124;
        private TreeListColumn treeListColumn125;
        private TreeListColumn treeListColumn126;
        private TreeListColumn treeListColumn127;
        private TreeListColumn treeListColumn128;
        private TreeListColumn treeListColumn129;
        private TreeListColumn treeListColumn130;

        private RepositoryItemComboBox repositoryItemComboBox2;

        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;

        private TreeListColumn treeListColumn131;
        private TreeListColumn treeListColumn132;
        private TreeListColumn treeListColumn133;
        private TreeListColumn treeListColumn134;
        private TreeListColumn treeListColumn135;
        private TreeListColumn treeListColumn136;
        private TreeListColumn treeListColumn137;
        private TreeListColumn treeListColumn138;
        private TreeListColumn treeListColumn139;
        private TreeListColumn treeListColumn140;
        private TreeListColumn treeListColumn141;
        private TreeListColumn treeListColumn142;
        private TreeListColumn treeListColumn143;

        private System.Windows.Forms.ToolTip toolTip1;

        private ToolStripButton toolStripButton17;

        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private TreeListBand treeListBand8;
        private TreeListBand treeListBand9;
        private TreeListBand treeListBand10;
        private TreeListBand treeListBand11;
        private TreeListBand treeListBand12;
        private TreeListBand treeListBand13;

        private ToolStripSeparator toolStripSeparator7;

        private ToolStripButton toolStripButton18;

        public SysVarsPopForm MyPop1
        {
            get
            {
                // Yields null, not an exception, if the first child is ever something other than a
                // SysVarsPopForm.
                return this.PopControl.Controls[0] as SysVarsPopForm;
            }
        }

        /// <summary>
        /// 其他费用 page: the unit's 其它费 table (FyTableType.FyQt), its base (计算基础) edited in the variable panel.
        /// </summary>
        public OtherFeeFrm()
        {
            InitializeComponent();
            Text = "其他费用";
        }

        public override void Init(IDocumentWorkspace workspace)
        {
            // RefreshData below reads Workspace, so the base initialisation runs before the first
            // load.
            base.Init(workspace);
            // Brought to the front, or another catalog chosen while it is, the page shows that catalog's fees.
            DocumentWorkspace documentWorkspace = workspace as DocumentWorkspace;
            // Workspaces of any other type get only the one load below and are never refreshed on
            // page or catalog changes.
            if (documentWorkspace != null)
            {
                documentWorkspace.TcExpansions.SelectedPageChanged += this.Workspace_SelectedPageChanged;
                documentWorkspace.ActiveCatalogChanged += this.Workspace_SelectedPageChanged;
            }
            RefreshData();
        }

        private void Workspace_SelectedPageChanged(object sender, System.EventArgs e)
        {
            // Both subscribed events share this handler; a page that is not the active expansion
            // view skips the rebuild and is reloaded when it is brought forward.
            if (this.Workspace != null && this.Workspace.ActiveExpansionView == this)
                RefreshData();
        }

        /// <summary>
        /// The fee table of the unit shown, taken anew from the workspace's current catalog.
        /// </summary>
        public override void RefreshData()
        {
            // No workspace, or an active catalog that is not a GcCatalog, leaves catalog null;
            // FyTable and QntFeeItems then become null and the tree is bound to an empty list.
            var catalog = Workspace == null ? null : Workspace.ActiveCatalog as GcCatalog;
            // A catalog without a fee table list gets one here, so the FindOrCreateTable call
            // below never runs on null.
            if (catalog != null && catalog.FyTables == null) catalog.FyTables = new FyTableList(catalog);
            FyTable = catalog == null ? null : catalog.FyTables.FindOrCreateTable(FyTableType.FyQt);
            QntFeeItems = FyTable == null ? null : FyTable.FyItems.Cast<IInfoItem>();
            // Binding an empty List<FyItem> rather than null clears the rows left from a previous
            // catalog.
            FyInfolistBandHelper.Band(tlCostFee, FyTable == null ? (IEnumerable)new List<FyItem>() : FyTable.FyItems);
        }

        public override void AfterRefreshData()
        {
            // Other code's refresh notice is answered with a full reload of the table from the
            // workspace.
            RefreshData();
        }

        private void repositoryItemPopupContainerEdit1_QueryPopUp(object sender, CancelEventArgs e)
        {
            FyItem item = GetCurFyItem();
            // With no focused fee, e.Cancel keeps the popup closed, so popForm.Item is never left
            // pointing at nothing while open.
            if (item == null)
            {
                e.Cancel = true;
                return;
            }
            // The panel is re-seeded from the focused fee's current Jsjg on every opening, with
            // UsuaJss cleared, before InitializeObject runs, so it never shows the previous fee's
            // expression.
            popForm.Item = item;
            popForm.UsuaJss = null;
            popForm.JssString = item.Jsjg;
            popForm.InitializeObject();
        }

        /// <summary>
        /// The panel closed: the focused fee takes the edited expression as its base, one step of the history.
        /// </summary>
        private void repositoryItemPopupContainerEdit1_QueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            FyItem item = popForm.Item;
            // An unchanged expression or missing item returns without setting e.Value, so the cell
            // keeps its old value and no value change is recorded.
            if (item == null || !popForm.IsJssChanged) return;
            PerformValueChange(item, "Jsjg", popForm.EditedJssString, "计算基础");
            // The cell takes the value now stored on the fee rather than the panel's text, and
            // Refresh redraws the grid after it.
            e.Value = item.Jsjg;
            tlCostFee.Refresh();
        }

        /// <summary>
        /// Binds four columns to the fee fields BL, MC, Jsjg and HJ, with only the base column
        /// using the popup editor. Each toolbar button's Tag holds the command name DoActionClick
        /// runs; separators have no Tag and get no handler. The toolbar is added after the
        /// Fill-docked tree, so WinForms docks it first and the tree fills the space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tlCostFee = new RaldaZa.UIControl.cxTreeList();
            this.tlCostFee.Name = "tlCostFee";
            this.tlCostFee.Dock = DockStyle.Fill;
            this.treeListColumn1 = this.tlCostFee.AddColumn("序号", "BL", 60, false);
            this.treeListColumn2 = this.tlCostFee.AddColumn("名称", "MC", 160, false, true);
            this.treeListColumn3 = this.tlCostFee.AddColumn("计算基础", "Jsjg", 160, false, true);
            this.treeListColumn4 = this.tlCostFee.AddColumn("金额", "HJ", 90, false);
            this.PopControl = new PopupContainerControl();
            this.popForm = new SysVarsPopForm(this);
            this.popForm.Dock = DockStyle.Fill;
            this.popForm.PopControl = this.PopControl;
            this.PopControl.Size = this.popForm.Size;
            this.PopControl.Controls.Add(this.popForm);
            this.repositoryItemPopupContainerEdit1 = new RepositoryItemPopupContainerEdit();
            this.repositoryItemPopupContainerEdit1.PopupControl = this.PopControl;
            this.repositoryItemPopupContainerEdit1.QueryPopUp += this.repositoryItemPopupContainerEdit1_QueryPopUp;
            this.repositoryItemPopupContainerEdit1.QueryResultValue += this.repositoryItemPopupContainerEdit1_QueryResultValue;
            this.treeListColumn3.ColumnEdit = this.repositoryItemPopupContainerEdit1;
            this.tlCostFee.SetNodeValue += this.SetNodeValueAsStep;
            this.OperatingTreeList = this.tlCostFee;
            // The toolbar: each button carries the fee command it runs on the page's table.
            this.toolStrip1 = new ToolStrip { Name = "toolStrip1", Dock = DockStyle.Top };
            this.toolStripButton1 = new ToolStripButton("增加") { Name = "toolStripButton1", Tag = "费用编辑.增加" };
            this.toolStripButton2 = new ToolStripButton("增加子项") { Name = "toolStripButton2", Tag = "费用编辑.其他费_增加子项" };
            this.toolStripButton3 = new ToolStripButton("删除") { Name = "toolStripButton3", Tag = "费用编辑.其他费_删除" };
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButton4 = new ToolStripButton("增加默认费用") { Name = "toolStripButton4", Tag = "增加默认费用" };
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButton1, this.toolStripButton2, this.toolStripButton3, this.toolStripSeparator1, this.toolStripButton4 });
            foreach (ToolStripItem item in this.toolStrip1.Items)
                if (item.Tag != null)
                    item.Click += this.DoActionClick;
            this.Controls.Add(this.tlCostFee);
            this.Controls.Add(this.toolStrip1);
        }

        #region ISysVarPopup
        /// <summary>
        /// The live fee list of the table shown, or null when RefreshData found no table.
        /// </summary>
        public FyList GetFyList()
        {
            return FyTable == null ? null : FyTable.FyItems;
        }

        /// <summary>
        /// Also the filter used for fees whose origin type is 无 (see
        /// GetOriginFilterByInfoItemOriginType).
        /// </summary>
        public string GetDefaultOriginFilter()
        {
            return "其他费用";
        }

        public IEnumerable<IInfoItem> GetInfoItems()
        {
            // Never null: an empty list stands in before a table is loaded.
            return QntFeeItems ?? new List<IInfoItem>();
        }

        public bool IsOriginFilterVisible
        {
            // The panel always shows its origin filter for this page.
            get { return true; }
        }

        public string GetOriginFilterByInfoItemOriginType(InfoItemOriginType originType)
        {
            // Example: InfoItemOriginType.无 gives "其他费用"; any other value gives its enum member
            // name via ToString.
            return originType == InfoItemOriginType.无 ? GetDefaultOriginFilter() : originType.ToString();
        }

        public int ExcuteDataReader(string sql, params object[] parameters)
        {
            int count;
            // The scalar result must parse as an int; null, empty or non-numeric text such as
            // "abc" gives 0, while "12" gives 12.
            return int.TryParse(FyItem.Database.ExecuteScalarString(sql, parameters), out count) ? count : 0;
        }

        /// <summary>
        /// Other fees may name the fees of the table in their base.
        /// </summary>
        public bool CanCalcExtendVar
        {
            get { return true; }
        }

        public System.Drawing.Color ForeColorFalse
        {
            // Fixed colour; the page never varies it.
            get { return System.Drawing.Color.Black; }
        }

        public bool GetHasGuifanKey(Control control)
        {
            // True only for Button controls; every other control type answers false.
            return control is Button;
        }

        public System.EventHandler KeyClick
        {
            // No click handler is offered; callers get null.
            get { return null; }
        }

        public void Tongji()
        {
            // The panel's request to recount reloads the whole table from the active catalog.
            RefreshData();
        }
        #endregion
    }
}

namespace RaldaZa.QD2013.OtherFee.Forms
{
    /// <summary>
    /// 其他费用 document page: each generated control is a new OtherFeeFrm.
    /// </summary>
    public class OtherFeeExpansion : DocumentViewExpansion
    {
        public override System.Windows.Forms.Control GenerateControl()
        {
            // A new form per call, so each page holds its own table, cached fees and event
            // subscriptions.
            return new OtherFeeFrm();
        }

        public override string GetName()
        {
            return "其他费用";
        }
    }

    public class OtherFeeExpansions : RaldaZa.Framework.Common.IExpansionFactory<IDocumentViewExpansion>
    {
        /// <summary>
        /// One shared instance; GetExpansionInstances returns this same array on every call, so
        /// callers all see the same expansion object.
        /// </summary>
        private static readonly IDocumentViewExpansion[] expansions = new IDocumentViewExpansion[]
        {
            new OtherFeeExpansion()
        };

        public IDocumentViewExpansion[] GetExpansionInstances()
        {
            return expansions;
        }
    }
}
