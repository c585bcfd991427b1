#pragma warning disable 108

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using RaldaZa.Framework.UIBase;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness;
    using RaldaZa.QD2013.QDCommon;
    using RaldaZa.QD2013.QdViewShare.Check;
    using RaldaZa.QD2013.WorkSpace.Controls;
    using DevExpress.XtraEditors;

}


namespace RaldaZa.QD2013.WorkSpace.Forms
{
    using RaldaZa.Framework.Common;
    using RaldaZa.Framework.UIBase;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.QDBusiness;
    using RaldaZa.QD2013.QDBusiness.自动调价;
    using RaldaZa.QD2013.QDCommon;
    using RaldaZa.QD2013.QdViewShare;
    using RaldaZa.QD2013.WorkSpace.Controls;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// 价格调差窗口
    /// </summary>
    public class AutoAdjustForm : BaseDocumentExpansionView
    {
        /// <summary>
        /// Explicitly initialized to false, which is also the default for a bool field.
        /// </summary>
        private bool zhuanYeType = false;
        /// <summary>
        /// Built with the default string comparer, so key lookups are ordinal and case-sensitive;
        /// reading a missing key through the indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, double> percent12And14;
        /// <summary>
        /// Fixed text set at construction; the field is not readonly, so any member of the class
        /// can replace it.
        /// </summary>
        private string jiujzlName = "93673404-56bf-4558-a85a-aef538abdbfb";
        private bool jiujzl = false;
        /// <summary>
        /// Not readonly, unlike dataSource, so the whole list reference can be swapped; it is null
        /// until assigned.
        /// </summary>
        private List<VMAdjustObject> FinalViewModels;
        /// <summary>
        /// readonly fixes only the list reference after construction; groups can still be added to
        /// or removed from the list.
        /// </summary>
        private readonly List<AdjustRuleGroup> rules;
        /// <summary>
        /// Static, so the value is shared by every instance of the form and survives after a form
        /// is closed; it starts at 0.
        /// </summary>
        private static double prevTotalValue;
        /// <summary>
        /// Null until assigned; code that reads it before assignment must handle null.
        /// </summary>
        private List<GcCatalog> jiuGCList;
        /// <summary>
        /// The reference cannot change after construction, but its contents can, so a grid bound to
        /// this list sees the same list object for the form's lifetime.
        /// </summary>
        private readonly List<VMAdjustObject> dataSource;
        /// <summary>
        /// Static and null until first assigned, so a result stored by one form instance is visible
        /// to every later instance.
        /// </summary>
        private static OneKeyResult oneKeyResult;
        /// <summary>
        /// Nullable, so null can mean that no previous value has been recorded, which is different
        /// from a recorded 0.
        /// </summary>
        private double? fuPoYinGeWuPrev;
        private AutoAdjustPriceHelper priceHelper;
        /// <summary>
        /// Static dictionary shared across all form instances; Add throws on a duplicate
        /// ElementMatchType key, while indexer assignment overwrites the existing entry.
        /// </summary>
        private static Dictionary<ElementMatchType, List<VMAdjustObject>> ModeData;
        /// <summary>
        /// Maps an int key to a lock flag; readonly protects only the dictionary reference, not its
        /// entries.
        /// </summary>
        private readonly Dictionary<int, bool> LockRowHandles;
        /// <summary>
        /// Per-match-type on/off flags; reading a type that has no entry through the indexer throws
        /// rather than returning false.
        /// </summary>
        private Dictionary<ElementMatchType, bool> IsShowing;
        /// <summary>
        /// Per-AdjustValueType flags with the same missing-key behaviour as IsShowing.
        /// </summary>
        private Dictionary<AdjustValueType, bool> UserClicked;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// DevExpress repository items are in-place editor settings that any number of grid or
        /// tree-list columns can share.
        /// </summary>
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private RepositoryItemTextEdit repositoryItemTextEdit4;
        private RepositoryItemTextEdit repositoryItemTextEdit5;
        private RaldaZa.UIControl.cxPanel CTL_Options;
        private RaldaZa.UIControl.cxPanel cxPanel1;
        private RaldaZa.UIControl.cxPanel cxPanel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAdjust;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtGongLiangFangCha;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtGuPiao;
        private System.Windows.Forms.Panel P_GongLiangFangCha;
        private System.Windows.Forms.Label label10;
        private RepositoryItemTextEdit repositoryItemTextEdit6;
        /// <summary>
        /// Tree-list bands group columns under shared header captions in a banded layout.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private System.Windows.Forms.Panel P_AdjustRule;
        private System.Windows.Forms.Panel Plist_AdjustResult;
        private System.Windows.Forms.Panel P_Modeling;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand14;
        /// <summary>
        /// The grid control hosts gridView1, and the columns declared below belong to that view.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand15;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand16;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand17;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand18;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand19;
        /// <summary>
        /// The shortcut menu that holds the lock, unlock and copy items declared next.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip ctxMenu;
        private System.Windows.Forms.ToolStripMenuItem menuLocAction;
        private System.Windows.Forms.ToolStripMenuItem menuUnLocAction;
        private System.Windows.Forms.ToolStripMenuItem menuCopyValue;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridShowName;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private System.Windows.Forms.StatusStrip StatusBar;
        private System.Windows.Forms.ToolStripStatusLabel stateLabel;
        private DevExpress.XtraGrid.Columns.GridColumn colTableSource;
        private System.Windows.Forms.ToolStripMenuItem menuCopyText;
        private System.Windows.Forms.ToolStrip toolStrip1;
        /// <summary>
        /// ToolStripButton fields; their click handlers are attached where the toolbar is
        /// initialized.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolADT_OneKeyAdjust;
        private System.Windows.Forms.ToolStripButton toolADT_SaveOrLocaleXML;
        private System.Windows.Forms.ToolStripButton toolADT_10JA;
        private System.Windows.Forms.ToolStripSeparator tSeparator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Panel P_ADTResult1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtGroupSearch;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmb_ADT_QFDJ;
        private System.Windows.Forms.CheckBox ADT_IsShowZero;
        private System.Windows.Forms.Label AdjustResultLabel;
        private System.Windows.Forms.CheckBox IsGCGroup;
        /// <summary>
        /// A combo box hosted directly on the toolbar instead of on a panel.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox toolADT_GCType;
        private TextBoxEx txtGCRate;
        private System.Windows.Forms.ToolStripButton toolADT_UnAdjust;
        private System.Windows.Forms.ToolStripButton toolADT_ReadXML;
        private System.Windows.Forms.ToolStripButton toolADT_RegularAdjust;
        private System.Windows.Forms.Panel P_ADTResult;
        private System.Windows.Forms.Panel P_ADT_OneKeyAdjustValue;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// A DevExpress PopupContainerControl holds controls that appear in a drop-down popup
        /// instead of inline.
        /// </summary>
        private PopupContainerControl fanwei;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox gldt;
        private System.Windows.Forms.CheckBox jxbt;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox clf;
        private System.Windows.Forms.CheckBox rgf;
        private System.Windows.Forms.CheckBox zhcl;
        private ButtonEx btn_fanwei_select_no;
        private ButtonEx btn_fanwei_select_all;
        private ButtonEx btnIsQueRenFanWei;
        private ButtonEx btn_fanwei_close;
        /// <summary>
        /// WinForms radio buttons clear one another automatically only when they share the same
        /// parent container.
        /// </summary>
        private System.Windows.Forms.RadioButton btnShowInCtrl;
        private System.Windows.Forms.RadioButton btnShowInDoc;
        private System.Windows.Forms.RadioButton btnShowInBoth;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.RadioButton btnShowInSelect;
        private System.Windows.Forms.Panel costPanel;
        private DevExpress.XtraGrid.Columns.GridColumn yaunXuhao;
        private DevExpress.XtraGrid.Columns.GridColumn xiuzhengBianhao;
        private System.Windows.Forms.CheckBox chkZhongTie;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn chk;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn col_xuhao;
        private DevExpress.XtraGrid.Columns.GridColumn col_bianma;
        private DevExpress.XtraGrid.Columns.GridColumn col_mingcheng;
        private DevExpress.XtraGrid.Columns.GridColumn col_danwei;
        private System.Windows.Forms.Panel ZhiShu_Group;
        /// <summary>
        /// A separate grid and view pair with its own check-edit column, independent of
        /// gridControl1 and gridControl2.
        /// </summary>
        private DevExpress.XtraGrid.GridControl zhiShu_DataGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private System.Windows.Forms.CheckBox notInDoc;
        private System.Windows.Forms.CheckBox CheckNonLocked;
        private DevExpress.XtraGrid.Columns.GridColumn col_kezhan;
        private DevExpress.XtraGrid.Columns.GridColumn col_pipan;
        private TextBoxEx txtCk;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.CheckBox chkZhengGui;
        private KValueCalculator kValueCalculator1;
        private System.Windows.Forms.ToolStripSeparator tsseparator;
        /// <summary>
        /// The tab control that holds the three result pages declared next.
        /// </summary>
        private System.Windows.Forms.TabControl P_TabControlResult;
        private System.Windows.Forms.TabPage P_TapPageList;
        private System.Windows.Forms.TabPage P_AllAdjust;
        private System.Windows.Forms.TabPage P_TabPageABC;
        /// <summary>
        /// Two cxTreeView controls, one on the ABC tab and one for the document tree.
        /// </summary>
        private RaldaZa.Framework.UIBase.cxTreeView tree_ABC;
        private RaldaZa.Framework.UIBase.cxTreeView tree_PriceDoc;
        /// <summary>
        /// Grid for the adjustable list; the AAD_ columns belong to view_AllowAdjustList.
        /// </summary>
        private DevExpress.XtraGrid.GridControl MyAllowAdjustList;
        private DevExpress.XtraGrid.Views.Grid.GridView view_AllowAdjustList;
        private DevExpress.XtraGrid.Columns.GridColumn AAD_Num;
        /// <summary>
        /// A repository check editor rather than a column, despite sitting among the AAD_ column
        /// fields.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit AAD_Check;
        private DevExpress.XtraGrid.Columns.GridColumn AAD_Code;
        private DevExpress.XtraGrid.Columns.GridColumn AAD_Name;
        private DevExpress.XtraGrid.Columns.GridColumn AAD_Rate;
        private DevExpress.XtraGrid.Columns.GridColumn AAD_Catalog;
        private DevExpress.XtraGrid.Columns.GridColumn AAD_DocItemNumber;
        private System.Windows.Forms.Panel AllowList_Group;
        private DevExpress.XtraGrid.Columns.GridColumn AAD_Jisuanjia;
        /// <summary>
        /// Mirrors the adjustable list with its own view and columns for the non-adjustable
        /// entries.
        /// </summary>
        private DevExpress.XtraGrid.GridControl BNotAdjustList;
        private DevExpress.XtraGrid.Views.Grid.GridView view_NotAllowAdjust;
        private DevExpress.XtraGrid.Columns.GridColumn colNotNum;
        private RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraGrid.Columns.GridColumn colNotCode;
        private DevExpress.XtraGrid.Columns.GridColumn colNotName;
        private DevExpress.XtraGrid.Columns.GridColumn colNotRate;
        private DevExpress.XtraGrid.Columns.GridColumn colNotCatalog;
        private DevExpress.XtraGrid.Columns.GridColumn colDocItemNumber;
        /// <summary>
        /// Paired with chkGCGroupCalcFuPo below; each is a separate check box with its own checked
        /// state.
        /// </summary>
        private System.Windows.Forms.CheckBox chkCatalogCalcFuPo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.CheckBox chkGCGroupCalcFuPo;
        private DevExpress.XtraGrid.Columns.GridColumn colNotJisuanjia;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ToolStripButton toolADT_SMS;
        private System.Windows.Forms.ToolStripButton toolBtn_Cost;
        private System.Windows.Forms.CheckBox ADT_DingE;
        private System.Windows.Forms.CheckBox checkBox2;
        /// <summary>
        /// The last designer control field; the IsLocked property follows it.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox3;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is locked.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is locked; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocked { private get; set; }
    }
}
