/*
 * Declares a document view that derives from BaseDocumentExpansionView and implements
 * IElementSelector, built from a tab control, panels, a splitter, two tool strips and a banded
 * cxTreeList named tlOperating. Its state is an SbHzItem, a GcCatalog, an index, a loaded flag, an
 * item count, a long lastRefreshTicks and an SbHzHelper. The tree list layout uses thirteen bands
 * and eleven columns, and eleven text-edit repository items are declared beside them. A popup
 * container and a tree view are also declared. Four get-only properties expose a tree list, a
 * focused node, an SbItemList and a helper, and one shared instance is kept in a static field.
 */
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model.工具类.SbHz;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Drawing.Imaging;
using 设备汇总.Forms;
namespace 设备汇总.Forms
{
	/// <summary>
	/// 设备汇总界面
	/// </summary>
	public class EquipmentSummaryForm : RaldaZa.QD2013.BaseDocumentExpansionView, RaldaZa.QD2013.IElementSelector
	{
		private DevExpress.XtraTab.XtraTabControl tabbedDocument;
		private int currentIndex;
		private bool isLoaded;
		private SbHzItem currentItem;
		private GcCatalog currentCatalog;
		private SbHzHelper sbHzHelper;
		private int itemCount;
		/// <summary>
		/// Nothing here sets it, so it reads 0 until assigned.
		/// </summary>
		private long lastRefreshTicks;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel plFillPro;
		private System.Windows.Forms.Panel pnlRightMtTreeList;
		/// <summary>
		/// Public, unlike the other panels, so code outside the form can add controls to the bottom
		/// area or change it.
		/// </summary>
		public System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlLeft;
		private RaldaZa.UIControl.cxSplitter s_rightMateFilter;
		private System.Windows.Forms.ToolStrip tlOperateTool;
		private RaldaZa.UIControl.cxTreeList tlOperating;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private System.Windows.Forms.ToolStripButton toolStripButton5;
		private System.Windows.Forms.ToolStripButton toolStripButton6;
		private System.Windows.Forms.ToolStripButton toolStripButton7;
		private System.Windows.Forms.ToolStripButton toolStripButton8;
		private System.Windows.Forms.ToolStripButton toolStripButton9;
		private System.Windows.Forms.ToolStripButton toolStripButton10;
		private System.Windows.Forms.ToolStripButton toolStripButton11;
		private System.Windows.Forms.ToolStrip tsTitle;
		private System.Windows.Forms.ToolStripLabel tslTitle;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditBql;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditAmt;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditJrf;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditSbf;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditJg;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditQtf;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditFz;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditJfl;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditQdf;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditSgd;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditGcd;
		/// <summary>
		/// Thirteen bands but eleven columns: bands 5 and 10 have no column declared after them, so
		/// band and column numbers drift apart from band 5 on.
		/// </summary>
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand9;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand10;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand11;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand12;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand13;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
		private DevExpress.XtraEditors.PopupContainerControl popupXmyList;
		private System.Windows.Forms.TreeView tvXmyList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		/// <summary>
		/// Static, so all callers share one reference, which stays null until assigned.
		/// </summary>
		private static EquipmentSummaryForm instance;
		/// <summary>
		/// Get-only auto-property with its own hidden backing field, so it does not read
		/// tlOperating; it returns whatever a constructor stored.
		/// </summary>
		public RaldaZa.UIControl.cxTreeList OperatingTreeList
		{
			get;
		}

		/// <summary>
		/// Stored rather than computed, so after construction it does not follow the tree list's
		/// focus.
		/// </summary>
		public DevExpress.XtraTreeList.Nodes.TreeListNode FocusedNode
		{
			get;
		}

		/// <summary>
		/// Like the other properties here, it can be set only in a constructor or initializer.
		/// </summary>
		public SbItemList SbItemList
		{
			get;
		}

		/// <summary>
		/// Separate storage from the sbHzHelper field above, so assigning one leaves the other
		/// unchanged.
		/// </summary>
		public SbHzHelper SbHzHelper
		{
			get;
		}
	}

}
