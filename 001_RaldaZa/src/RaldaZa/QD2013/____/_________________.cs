using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.Model.材料;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Excel.Core;
using RaldaZa.UIControl;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace RaldaZa.QD2013.材料汇总
{
	/// <summary>
	/// Expansion view listing contractor-supplied main materials and equipment. It matches rows
	/// read from a workbook against the material summary.
	/// </summary>
	public class 承包人提供的主要材料和设备清单窗体 : BaseDocumentExpansionView
	{

		private IDocumentWorkspace workspace;

		private string filePath;

		/// <summary>
		/// Rows read from the file; matchedRows is the subset that found a summary item.
		/// </summary>
		private List<CDataRow> dataRows;

		private List<CDataRow> matchedRows;

		/// <summary>
		/// isLoaded marks that a file has been read; isModified marks unsaved edits.
		/// </summary>
		private bool isLoaded;

		private bool isModified;

		private IEnumerable<XElement> elements;

		private List<ContractorVm> contractorList;

		public IEnumerable<ClHzItem> ClHzList;

		/// <summary>
		/// Decides which fields must agree for a row to count as matched.
		/// </summary>
		private MatchField matchField;

		/// <summary>
		/// With the non-zero filter, only unmatched main materials and equipment are shown.
		/// </summary>
		private ContractorFilter filter;

		/// <summary>
		/// Access-mode flags passed to _lopen: 2 for read-write combined with 64 for shared access,
		/// giving 66.
		/// </summary>
		public const int OF_READWRITE = 2;

		public const int OF_SHARE_DENY_NONE = 64;

		/// <summary>
		/// _lopen returns -1 on failure, so a handle equal to this means the file could not be
		/// opened.
		/// </summary>
		public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);

		private readonly WorkbookHelper workbookHelper;

		private SheetHelper sheetHelper;

		private ZyClSbTable zyClSbTable;

		/// <summary>
		/// Single static instance of the view.
		/// </summary>
		private static 承包人提供的主要材料和设备清单窗体 instance;

		private IContainer components;

		private ButtonEx buttonEx1;

		private ButtonEx buttonEx2;

		private GroupBox groupBox1;

		private GroupBox groupBox2;

		private RadioButton radioButton1;

		private RadioButton radioButton2;

		private RadioButton radioButton3;

		private ButtonEx buttonEx3;

		private ButtonEx buttonEx4;

		private CheckBox checkBox1;

		private cxTreeList treeList;

		private RepositoryItemTextEdit repositoryItemTextEdit1;

		private RepositoryItemTextEdit repositoryItemTextEdit2;

		private RepositoryItemTextEdit repositoryItemTextEdit3;

		private RepositoryItemTextEdit repositoryItemTextEdit4;

		private RepositoryItemTextEdit repositoryItemTextEdit5;

		private RepositoryItemTextEdit repositoryItemTextEdit6;

		private RepositoryItemTextEdit repositoryItemTextEdit7;

		private RepositoryItemTextEdit repositoryItemTextEdit8;

		private RepositoryItemTextEdit repositoryItemTextEdit9;

		private RadioButton radioButton4;

		private RadioButton radioButton5;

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

		private RepositoryItemTextEdit repositoryItemTextEdit22;

		private RepositoryItemTextEdit repositoryItemTextEdit23;

		private RepositoryItemTextEdit repositoryItemTextEdit24;

		private RepositoryItemTextEdit repositoryItemTextEdit25;

		private RepositoryItemTextEdit repositoryItemTextEdit26;

		private RepositoryItemTextEdit repositoryItemTextEdit27;

		private Panel panel1;

		private Panel panel2;

		private RepositoryItemTextEdit repositoryItemTextEdit28;

		private RepositoryItemTextEdit repositoryItemTextEdit29;

		private RepositoryItemTextEdit repositoryItemTextEdit30;

		private RepositoryItemTextEdit repositoryItemTextEdit31;

		private RepositoryItemTextEdit repositoryItemTextEdit32;

		private RepositoryItemTextEdit repositoryItemTextEdit33;

		private RepositoryItemTextEdit repositoryItemTextEdit34;

		private RepositoryItemTextEdit repositoryItemTextEdit35;

		private RepositoryItemTextEdit repositoryItemTextEdit36;

		private RepositoryItemTextEdit repositoryItemTextEdit37;

		private RepositoryItemTextEdit repositoryItemTextEdit38;

		private RepositoryItemTextEdit repositoryItemTextEdit39;

		private RepositoryItemTextEdit repositoryItemTextEdit40;

		private RepositoryItemTextEdit repositoryItemTextEdit41;

		private RepositoryItemTextEdit repositoryItemTextEdit42;

		private RepositoryItemTextEdit repositoryItemTextEdit43;

		private RepositoryItemTextEdit repositoryItemTextEdit44;

		private RepositoryItemTextEdit repositoryItemTextEdit45;

		private TreeListColumn treeListColumn1;

		private TreeListColumn treeListColumn2;

		private TreeListColumn treeListColumn3;

		private TreeListColumn treeListColumn4;

		private TreeListColumn treeListColumn5;

		private TreeListColumn treeListColumn6;

		private TreeListColumn treeListColumn7;

		private TreeListColumn treeListColumn8;

		private TreeListColumn treeListColumn9;

		private RepositoryItemTextEdit repositoryItemTextEdit46;

		private RepositoryItemTextEdit repositoryItemTextEdit47;

		private RepositoryItemTextEdit repositoryItemTextEdit48;

		private RepositoryItemTextEdit repositoryItemTextEdit49;

		private RepositoryItemTextEdit repositoryItemTextEdit50;

		private RepositoryItemTextEdit repositoryItemTextEdit51;

		private RepositoryItemTextEdit repositoryItemTextEdit52;

		private RepositoryItemTextEdit repositoryItemTextEdit53;

		private RepositoryItemTextEdit repositoryItemTextEdit54;

		private TreeListColumn treeListColumn10;

		private Panel panel3;

		private ButtonEx buttonEx5;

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

		private ButtonEx buttonEx6;

		/// <summary>
		/// Opening a file in read-write mode succeeds only if no other process holds it
		/// exclusively. The handle must be released with CloseHandle.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "_lopen")]
		public static extern IntPtr _lopen(string lpPathName, int iReadWrite);

		[DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
		public static extern bool CloseHandle(IntPtr hObject);
	}
}
