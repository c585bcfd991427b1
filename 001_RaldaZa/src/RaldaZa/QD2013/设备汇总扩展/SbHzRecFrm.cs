/*
 * Declares a view built on BaseSbHzExpansionViewcs around one cxTreeList, s_rec, with eight
 * text-edit repository items and eight numbered band and column pairs. The current position is
 * kept in currentIndex, and one form reference is shared through a static field. Its records are
 * exposed as SbhzRecItems, a list of HLItem.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using RaldaZa.QD2013.Model;
using System.Media;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System.Xml.XPath;
using System.Xml.Schema;
using RaldaZa.QD2013.Model.工具类.SbHz;
using RaldaZa.QD2013.Excel;
using RaldaZa.QD2013.Excel.Core;
using System.Diagnostics.Contracts;
using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;
using System.Drawing.Imaging;

namespace RaldaZa.QD2013.设备汇总扩展
{
	/// <summary>
	/// 人材机汇总界面
	/// </summary>
	public class SbHzRecFrm : BaseSbHzExpansionViewcs
	{
		private int currentIndex;
		private System.ComponentModel.IContainer components;
		private UIControl.cxTreeList s_rec;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditDwxs;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditSld;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditDj;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditHj;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditBhdj;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditYhdj;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rItemTextEditSlj;
		/// <summary>
		/// Bands and columns are declared in numbered pairs, each column right after the band with
		/// the same number.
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
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
		private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand8;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
		/// <summary>
		/// Internal and static: visible only inside this assembly, shared by all SbHzRecFrm
		/// instances, and null until assigned.
		/// </summary>
		internal static SbHzRecFrm currentRecForm;
		/// <summary>
		/// Get-only auto-property, so it can be set only in a constructor or initializer; callers
		/// can change the list's contents but cannot replace the list.
		/// </summary>
		public List<HLItem> SbhzRecItems
		{
			get;
		}
	}

}
