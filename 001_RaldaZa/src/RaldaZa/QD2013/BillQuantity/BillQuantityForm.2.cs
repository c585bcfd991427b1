/*
 * A document view whose public properties read the current project item and the user's position in
 * the `tlItems` tree on demand, rather than caching them. `ActiveXmItem` stores the current item
 * in `_xmItem`. `AllXmList` reaches the item list through that item, so it only works once the
 * item has been assigned. `ActiveCatalog` works from the focused node and `SelectCatalog` from the
 * multi-row selection. `RationName` reads the `cboRationSelector` text. Most of the remaining
 * fields are designer-style control declarations, and the class also exposes a static import of
 * the Win32 `GetFocus` function.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.UIControl;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.基础数据导航.Forms;

namespace RaldaZa.QD2013.BillQuantity
{
	/// <summary>
	/// Combines the `BaseDocumentExpansionView` base with `IElementSelector` and `IAddXmCopy`; the
	/// catalog, item and list properties below are the state other code can read through this form.
	/// </summary>
	public class BillQuantityForm : BaseDocumentExpansionView, IElementSelector, IAddXmCopy
	{
		public bool ShowDefaultActivePage;
		private XtraTabControl tabSheets;
		/// <summary>
		/// Its type arguments are the same tab page and tab control types as `tabSheets`, with
		/// `IXmViewExpansion` as the third parameter.
		/// </summary>
		private ExpansionsBandHelper<XtraTabPage, XtraTabControl, IXmViewExpansion> _expansionsHelper;
		private int _alex;
		/// <summary>
		/// Backing field for `ActiveXmItem` and the starting point of `AllXmList`. It stays null
		/// until a caller assigns `ActiveXmItem`, and nothing in this class sets it otherwise.
		/// </summary>
		private XmItem _xmItem;
		private XmListType _xmListType;
		private long _nodeKey;
		private EventHandler _beforeXmChange;
		private int _rightHandTreeColumnWidth;
		private int _rightHandTreeFooterHeight;
		private IntelligentDataNavigationFrm _dataNavigationForm;

		/// <summary>
		/// Computed on every read by calling `GetFxgc` on the current item and returning that
		/// object's `XmItems`. If `_xmItem` is still null, the member access throws
		/// `NullReferenceException` instead of returning an empty list, so `ActiveXmItem` must be
		/// set first.
		/// </summary>
		public List<XmItem> AllXmList
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _xmItem.GetFxgc().XmItems;
			}
		}

		/// <summary>
		/// Follows the focused node of `tlItems`, not the selection. It returns null in two cases:
		/// when no node is active, and when the active node carries no catalog. Callers therefore
		/// get either a catalog or null, never an exception, for an empty tree.
		/// </summary>
		public GcCatalog ActiveCatalog
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// `ActiveNode` may be null when the tree is empty or nothing has been focused yet,
				// which the next check handles.
				TreeListNode treeListNode = tlItems.ActiveNode;
				if(treeListNode == null)
				{
					return null;
				}
				GcCatalog gcCatalog = treeListNode.GetGcCatalog();
				if(gcCatalog == null)
				{
					return null;
				}
				return gcCatalog;
			}
		}

		/// <summary>
		/// Plain get/set over `_xmItem` with no validation or change notification, so assigning
		/// null is accepted and later makes `AllXmList` throw.
		/// </summary>
		public XmItem ActiveXmItem
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _xmItem;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_xmItem = value;
			}
		}

		/// <summary>
		/// Stricter than `ActiveCatalog`: it looks at the selection and only answers when exactly
		/// one node is selected. For example, zero selected rows gives null, and two selected rows
		/// both holding catalogs still gives null because the count is 2.
		/// </summary>
		public GcCatalog SelectCatalog
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				TreeListNodes selection = tlItems.Selection;
				// The count test comes before any lookup, so a multi-row selection is rejected
				// without examining its nodes.
				if(selection.Count != 1)
				{
					return null;
				}
				// With a count of one, this filter only decides whether that single node
				// qualifies: it must have a value and a non-null catalog, otherwise the result is
				// null.
				TreeListNode treeListNode = selection.FirstOrDefault<TreeListNode>((TreeListNode x) => x.HasValue && x.GetGcCatalog() != null);
				if(treeListNode == null)
				{
					return null;
				}
				// Looks up the catalog again on the node that already passed the filter, so the
				// null check after it only repeats the filter's condition.
				GcCatalog gcCatalog = treeListNode.GetGcCatalog();
				if(gcCatalog == null)
				{
					return null;
				}
				return gcCatalog;
			}
		}

		/// <summary>
		/// Returns whatever text the ration combo box currently shows. That may be typed text
		/// rather than one of its list entries, and it is an empty string rather than null when the
		/// box is blank.
		/// </summary>
		public string RationName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cboRationSelector.Text;
			}
		}

		private IContainer components;
		public Panel pnlBottom;
		private cxSplitter cxSplitter3;
		private TreeListColumn treeListColumn1;
		private TreeListColumn treeListColumn2;
		private TreeListColumn treeListColumn3;
		private TreeListColumn treeListColumn4;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private RepositoryItemTextEdit repositoryItemTextEdit1;
		private RepositoryItemComboBox repositoryItemComboBox1;
		private RepositoryItemTextEdit repositoryItemTextEdit2;
		private System.Windows.Forms.ImageList ilDeco;
		private TreeListColumn tlcDetailSeqNo;
		private Panel pnlMain;
		/// <summary>
		/// Public so other code can reach the same tree that `ActiveCatalog` and `SelectCatalog`
		/// read. Changing its focus or selection from outside changes what those properties return.
		/// </summary>
		public cxTreeListPlus tlItems;
		private RepositoryItemMemoEdit repositoryItemMemoEdit2;
		private RepositoryItemComboBox rUnit;
		private System.Windows.Forms.ToolStripButton btn_wenhao;
		private System.Windows.Forms.ToolStripButton btn_typeProject;
		private System.Windows.Forms.ToolStripButton btn_typeCatalog;
		private System.Windows.Forms.ToolStripButton btn_typeRation;
		private System.Windows.Forms.ToolStripButton btn_typeProtectProject;
		private System.Windows.Forms.ToolStripButton btn_typeReward;
		private System.Windows.Forms.ToolStripButton btn_typeProducePlan;
		private System.Windows.Forms.ToolStripButton btn_changeNoEdit;
		private System.Windows.Forms.ToolStripButton btn_copyFxgcListAsThis;
		private System.Windows.Forms.ToolStripButton btn_addAssist;
		/// <summary>
		/// Public combo box and the only source of `RationName`; replacing or clearing it changes
		/// that property directly.
		/// </summary>
		public ToolStripComboBox cboRationSelector;
		private System.Windows.Forms.ToolStripButton btn_rounding;
		private System.Windows.Forms.ToolStripButton btn_changeRationTypeAll;
		private System.Windows.Forms.ToolStripButton btn_changeRationTypeSelected;
		private System.Windows.Forms.ToolStripButton btn_imagetoolbar;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private ToolStrip tsList;
		private System.Windows.Forms.ToolStripButton btn_zhgzys;
		private System.Windows.Forms.ToolStripButton btn_cqrl;
		private System.Windows.Forms.ToolStripButton btn_insertCatalog;
		private System.Windows.Forms.ToolStripButton btn_wzgc;
		private System.Windows.Forms.ToolStripButton btn_gxcls;
		private ContextMenuStrip cmsInsert;
		private ToolStripMenuItem tsmiInsertCatalog;
		private ToolStripMenuItem tsmiInsertRation;
		private ToolStripMenuItem tsmiAddCstItem;
		private ToolStripMenuItem tsmiInsertCompletePrice;
		private ToolStripMenuItem tsmiInsertWz;
		private ToolStripMenuItem tsmiInsertFcj;
		private ToolStripMenuItem tsmiInsertCostItem;
		private ToolStripMenuItem tsmiInsertCompletePriceCostItem;
		private ToolStripMenuItem tsmiInsertNormal;
		private ToolStripMenuItem tsmiInsertYjsc;
		private ToolStripMenuItem btn_rybjm;
		private ToolStripMenuItem tsmiAddJsFj;
		private ToolStripMenuItem tsmiAddQtFj;
		private ToolStripMenuItem btn_copyFxgcCatalog;
		private ToolStripButton btn_insert;
		private ToolStripMenuItem btn_pasteFxgc;
		private ToolStripMenuItem btn_deleteItemMain;
		private ToolStripMenuItem tsmiInsertGclByTmj;
		private ToolStripMenuItem tsmi_jsspsc;
		private ToolStripMenuItem btn_delete;
		private ToolStripMenuItem tsmiInsertAssitTmj;
		private ToolStripMenuItem tsmiAddSteel;
		private ToolStripMenuItem tsmiZsClf;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripMenuItem toolStripMenuItem5;
		private ToolStripMenuItem toolStripMenuItem6;
		private ToolStripMenuItem toolStripMenuItem7;
		private ToolStripSeparator toolStripSeparator20;
		private ToolStripMenuItem toolStripMenuItem8;
		private ToolStripMenuItem toolStripMenuItem9;
		private ToolStripMenuItem toolStripMenuItem10;
		private ToolStripMenuItem toolStripMenuItem11;
		private ToolStripMenuItem toolStripMenuItem12;
		private ToolStripButton btnAddSteel;
		private ToolStripMenuItem toolStripMenuItem13;
		private ToolStripMenuItem toolStripMenuItem14;
		private ToolStripMenuItem toolStripMenuItem15;
		private ToolStripMenuItem toolStripMenuItem16;
		private ToolStripMenuItem toolStripMenuItem17;
		/// <summary>
		/// Public toolbar and combo box fields, so code outside this class can reach these controls
		/// directly rather than through properties.
		/// </summary>
		public ToolStrip toolStrip1;
		public ToolStripComboBox cboZJFS;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private System.Windows.Forms.ToolStripButton toolStripButton5;
		private System.Windows.Forms.ToolStripButton toolStripButton6;
		private System.Windows.Forms.ToolStripButton toolStripButton7;
		private System.Windows.Forms.ToolStripButton toolStripButton8;
		private Panel panel1;
		private ToolStripSeparator btn_wenhaoSepa;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripLabel toolStripLabel1;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripMenuItem toolStripMenuItem18;
		private ToolStripMenuItem toolStripMenuItem19;
		private ToolStripMenuItem toolStripMenuItem20;
		private RepositoryItemComboBox repositoryItemComboBox2;
		private ToolStripMenuItem toolStripMenuItem21;
		private ToolStripMenuItem toolStripMenuItem22;
		private ToolStripMenuItem toolStripMenuItem23;
		private ToolStripMenuItem toolStripMenuItem24;
		private ToolStripMenuItem toolStripMenuItem25;
		private ToolStripMenuItem toolStripMenuItem26;
		private ToolStripMenuItem toolStripMenuItem27;
		private ToolStripMenuItem toolStripMenuItem28;
		private ToolStripMenuItem toolStripMenuItem29;
		private ToolStripMenuItem toolStripMenuItem30;
		/// <summary>
		/// Bands and columns are declared interleaved here. The declarations alone do not say which
		/// column belongs to which band; that is decided wherever the tree's layout is built.
		/// </summary>
		private TreeListBand treeListBand1;
		private TreeListColumn treeListColumn5;
		private TreeListBand treeListBand2;
		private TreeListColumn treeListColumn6;
		private TreeListBand treeListBand3;
		private TreeListColumn treeListColumn7;
		private TreeListBand treeListBand4;
		private TreeListColumn treeListColumn8;
		private TreeListBand treeListBand5;
		private TreeListBand treeListBand6;
		private TreeListColumn treeListColumn9;
		private TreeListBand treeListBand7;
		private TreeListColumn treeListColumn10;
		private TreeListBand treeListBand8;
		private TreeListColumn treeListColumn11;
		private TreeListBand treeListBand9;
		private TreeListColumn treeListColumn12;
		private TreeListBand treeListBand10;
		private TreeListColumn treeListColumn13;
		private TreeListBand treeListBand11;
		private TreeListColumn treeListColumn14;
		private TreeListBand treeListBand12;
		private TreeListBand treeListBand13;
		private TreeListColumn treeListColumn15;
		private TreeListBand treeListBand14;
		private TreeListColumn treeListColumn16;
		private TreeListBand treeListBand15;
		private TreeListColumn treeListColumn17;
		private TreeListBand treeListBand16;
		private TreeListColumn treeListColumn18;
		private TreeListBand treeListBand17;
		private TreeListColumn treeListColumn19;
		private TreeListBand treeListBand18;
		private TreeListColumn treeListColumn20;
		private TreeListBand treeListBand19;
		private TreeListColumn treeListColumn21;
		private TreeListBand treeListBand20;
		private TreeListColumn treeListColumn22;
		private TreeListBand treeListBand21;
		private TreeListColumn treeListColumn23;
		private TreeListBand treeListBand22;
		private TreeListColumn treeListColumn24;
		private TreeListBand treeListBand23;
		private TreeListColumn treeListColumn25;
		private TreeListBand treeListBand24;
		private TreeListColumn treeListColumn26;
		private TreeListBand treeListBand25;
		private TreeListColumn treeListColumn27;
		private TreeListBand treeListBand26;
		private TreeListColumn treeListColumn28;
		private TreeListBand treeListBand27;
		private TreeListColumn treeListColumn29;
		private TreeListBand treeListBand28;
		private TreeListColumn treeListColumn30;
		private TreeListBand treeListBand29;
		private TreeListColumn treeListColumn31;
		private TreeListBand treeListBand30;
		private TreeListColumn treeListColumn32;
		private System.Windows.Forms.ToolStripButton toolStripButton9;
		private ToolStripMenuItem toolStripMenuItem31;
		private ToolStripMenuItem toolStripMenuItem32;
		private ToolStripMenuItem toolStripMenuItem33;
		private ToolStripMenuItem toolStripMenuItem34;
		private ToolStripMenuItem toolStripMenuItem35;
		private ToolStripMenuItem toolStripMenuItem36;
		private ToolStripMenuItem toolStripMenuItem37;
		private ToolStripMenuItem toolStripMenuItem38;
		private ToolStripMenuItem toolStripMenuItem39;
		private ToolStripMenuItem toolStripMenuItem40;
		private ToolStripMenuItem toolStripMenuItem41;
		private ToolStripMenuItem toolStripMenuItem42;
		private ToolStripMenuItem toolStripMenuItem43;
		private ToolStripMenuItem toolStripMenuItem44;
		private ToolStripMenuItem toolStripMenuItem45;
		private ToolStripMenuItem toolStripMenuItem46;
		private ToolStripMenuItem toolStripMenuItem47;
		private ToolStripMenuItem toolStripMenuItem48;
		private System.Windows.Forms.ToolStripButton toolStripButton10;
		private ToolStripMenuItem toolStripMenuItem49;
		private System.Windows.Forms.ToolStripButton toolStripButton11;
		private ToolStripMenuItem toolStripMenuItem50;
		/// <summary>
		/// Imports `GetFocus` from `user32.dll`. It returns the handle of the window holding
		/// keyboard focus for the calling thread's message queue, or `IntPtr.Zero` when that thread
		/// has no focused window, so it should be called from the UI thread. It is public and
		/// static, so it can be used without a form instance.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetFocus();
	}
}
