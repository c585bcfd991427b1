/*
 * Builds the window for the contractor-supplied main materials and equipment list. The window has
 * a top toolbar of six buttons, a row with a match-condition group and a display group, a checkbox
 * row, and a banded tree list that fills the rest. The fields hold the state for working with a
 * file: the workspace, the file path, the rows read and the rows matched, the loaded and modified
 * flags, and the matching and filter settings. Kernel32's _lopen and CloseHandle are declared with
 * their access flags and error handle, so a handle from _lopen can be checked against HFILE_ERROR
 * and then released.
 */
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

		/// <summary>
		/// Each flag is a separate bit, so OR-ing them gives the same 66 as adding them; the
		/// combined value is what goes in _lopen's iReadWrite argument.
		/// </summary>
		public const int OF_SHARE_DENY_NONE = 64;

		/// <summary>
		/// _lopen returns -1 on failure, so a handle equal to this means the file could not be
		/// opened.
		/// </summary>
		public static readonly IntPtr HFILE_ERROR = new IntPtr(-1);

		/// <summary>
		/// Being readonly, this can only be assigned in its declaration or in a constructor.
		/// </summary>
		private readonly WorkbookHelper workbookHelper;

		private SheetHelper sheetHelper;

		private ZyClSbTable zyClSbTable;

		/// <summary>
		/// Single static instance of the view.
		/// </summary>
		private static 承包人提供的主要材料和设备清单窗体 instance;

		/// <summary>
		/// Created first in InitializeComponent and disposed in Dispose; it holds designer
		/// components that are not controls.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// The toolbar buttons sit in panel1 at x = 8, 92, 176, 260, 344 and 428. Each is 78 wide
		/// with a 6-pixel gap, a step of 84. Going by their captions, buttonEx1 opens, buttonEx2
		/// matches, buttonEx3 saves, buttonEx4 exports, buttonEx5 clears and buttonEx6 closes.
		/// </summary>
		private ButtonEx buttonEx1;

		private ButtonEx buttonEx2;

		private GroupBox groupBox1;

		private GroupBox groupBox2;

		/// <summary>
		/// radioButton1 to radioButton3 form the match-condition group, with radioButton1 checked
		/// at start. Their captions list fewer fields each time: name, spec, unit, quantity and
		/// unit price; then without unit price; then only name, spec and unit.
		/// </summary>
		private RadioButton radioButton1;

		private RadioButton radioButton2;

		private RadioButton radioButton3;

		private ButtonEx buttonEx3;

		private ButtonEx buttonEx4;

		/// <summary>
		/// The caption says it hides materials whose quantity is 0. It sits alone in panel3.
		/// </summary>
		private CheckBox checkBox1;

		/// <summary>
		/// Docked to Fill and added to Controls before panel3, panel2 and panel1. WinForms docks
		/// the last-added control first, so panel1 ends up at the very top, then panel2, then
		/// panel3, and the tree list takes the space left below.
		/// </summary>
		private cxTreeList treeList;

		/// <summary>
		/// Only repositoryItemTextEdit1 to repositoryItemTextEdit10 are set as column editors, one
		/// per column in order. Editors 11 to 54 are only registered in the tree list's
		/// RepositoryItems.
		/// </summary>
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

		/// <summary>
		/// Columns 1 to 10 bind to the fields XH, MC, GG, DW, SL, FXXS, JZDJ, TBDJ, QRDJ and BZ,
		/// with VisibleIndex 0 to 9. Rows shown in the list must expose properties with these
		/// names.
		/// </summary>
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

		/// <summary>
		/// treeListBand12 is the single root band and carries the list title. Its children run 1 to
		/// 6, then 11, then 10, so the remarks band comes last. treeListBand11 groups bands 7 to 9
		/// under a shared unit-price caption.
		/// </summary>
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

		/// <summary>
		/// Releases the handle that _lopen returned and returns whether the release succeeded.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
		public static extern bool CloseHandle(IntPtr hObject);

		/// <summary>
		/// Only lays out the controls; the lists stay null and the flags stay false until other
		/// code sets them.
		/// </summary>
		public 承包人提供的主要材料和设备清单窗体()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The components container is disposed only when disposing is true, which is the explicit
		/// Dispose path and not the finalizer; base.Dispose is called in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The buttons (open a workbook, match, save, export, clear, close) and the match and filter choices above the
		/// list of rows read from the workbook, one column per field of the contractor's list.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.buttonEx1 = new ButtonEx();
			this.buttonEx2 = new ButtonEx();
			this.buttonEx3 = new ButtonEx();
			this.buttonEx4 = new ButtonEx();
			this.buttonEx5 = new ButtonEx();
			this.buttonEx6 = new ButtonEx();
			this.groupBox1 = new GroupBox();
			this.groupBox2 = new GroupBox();
			this.radioButton1 = new RadioButton();
			this.radioButton2 = new RadioButton();
			this.radioButton3 = new RadioButton();
			this.radioButton4 = new RadioButton();
			this.radioButton5 = new RadioButton();
			this.checkBox1 = new CheckBox();
			this.treeList = new cxTreeList();
			this.repositoryItemTextEdit1 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit2 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit3 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit4 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit5 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit6 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit7 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit8 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit9 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit10 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit11 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit12 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit13 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit14 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit15 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit16 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit17 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit18 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit19 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit20 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit21 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit22 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit23 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit24 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit25 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit26 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit27 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit28 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit29 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit30 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit31 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit32 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit33 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit34 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit35 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit36 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit37 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit38 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit39 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit40 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit41 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit42 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit43 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit44 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit45 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit46 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit47 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit48 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit49 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit50 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit51 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit52 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit53 = new RepositoryItemTextEdit();
			this.repositoryItemTextEdit54 = new RepositoryItemTextEdit();
			this.treeListColumn1 = new TreeListColumn();
			this.treeListColumn2 = new TreeListColumn();
			this.treeListColumn3 = new TreeListColumn();
			this.treeListColumn4 = new TreeListColumn();
			this.treeListColumn5 = new TreeListColumn();
			this.treeListColumn6 = new TreeListColumn();
			this.treeListColumn7 = new TreeListColumn();
			this.treeListColumn8 = new TreeListColumn();
			this.treeListColumn9 = new TreeListColumn();
			this.treeListColumn10 = new TreeListColumn();
			this.treeListBand1 = new TreeListBand();
			this.treeListBand2 = new TreeListBand();
			this.treeListBand3 = new TreeListBand();
			this.treeListBand4 = new TreeListBand();
			this.treeListBand5 = new TreeListBand();
			this.treeListBand6 = new TreeListBand();
			this.treeListBand7 = new TreeListBand();
			this.treeListBand8 = new TreeListBand();
			this.treeListBand9 = new TreeListBand();
			this.treeListBand10 = new TreeListBand();
			this.treeListBand11 = new TreeListBand();
			this.treeListBand12 = new TreeListBand();
			this.panel1 = new Panel();
			this.panel2 = new Panel();
			this.panel3 = new Panel();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)(this.treeList)).BeginInit();
			this.SuspendLayout();
			this.buttonEx1.Location = new System.Drawing.Point(8, 8);
			this.buttonEx1.Name = "buttonEx1";
			this.buttonEx1.Size = new System.Drawing.Size(78, 25);
			this.buttonEx1.TabIndex = 0;
			this.buttonEx1.Text = "打开(&O)";
			this.panel1.Controls.Add(this.buttonEx1);
			this.buttonEx2.Location = new System.Drawing.Point(92, 8);
			this.buttonEx2.Name = "buttonEx2";
			this.buttonEx2.Size = new System.Drawing.Size(78, 25);
			this.buttonEx2.TabIndex = 1;
			this.buttonEx2.Text = "匹配(&M)";
			this.panel1.Controls.Add(this.buttonEx2);
			this.buttonEx3.Location = new System.Drawing.Point(176, 8);
			this.buttonEx3.Name = "buttonEx3";
			this.buttonEx3.Size = new System.Drawing.Size(78, 25);
			this.buttonEx3.TabIndex = 2;
			this.buttonEx3.Text = "保存(&S)";
			this.panel1.Controls.Add(this.buttonEx3);
			this.buttonEx4.Location = new System.Drawing.Point(260, 8);
			this.buttonEx4.Name = "buttonEx4";
			this.buttonEx4.Size = new System.Drawing.Size(78, 25);
			this.buttonEx4.TabIndex = 3;
			this.buttonEx4.Text = "导出(&E)";
			this.panel1.Controls.Add(this.buttonEx4);
			this.buttonEx5.Location = new System.Drawing.Point(344, 8);
			this.buttonEx5.Name = "buttonEx5";
			this.buttonEx5.Size = new System.Drawing.Size(78, 25);
			this.buttonEx5.TabIndex = 4;
			this.buttonEx5.Text = "清空(&C)";
			this.panel1.Controls.Add(this.buttonEx5);
			this.buttonEx6.Location = new System.Drawing.Point(428, 8);
			this.buttonEx6.Name = "buttonEx6";
			this.buttonEx6.Size = new System.Drawing.Size(78, 25);
			this.buttonEx6.TabIndex = 5;
			this.buttonEx6.Text = "关闭(&X)";
			this.panel1.Controls.Add(this.buttonEx6);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(800, 40);
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(10, 20);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Text = "名称规格单位数量单价";
			this.groupBox1.Controls.Add(this.radioButton1);
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(160, 20);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Text = "名称规格单位数量";
			this.groupBox1.Controls.Add(this.radioButton2);
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new System.Drawing.Point(310, 20);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Text = "名称规格单位";
			this.groupBox1.Controls.Add(this.radioButton3);
			this.radioButton1.Checked = true;
			this.groupBox1.Location = new System.Drawing.Point(8, 2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(460, 48);
			this.groupBox1.Text = "匹配条件";
			this.radioButton4.AutoSize = true;
			this.radioButton4.Location = new System.Drawing.Point(10, 20);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Text = "所有";
			this.groupBox2.Controls.Add(this.radioButton4);
			this.radioButton5.AutoSize = true;
			this.radioButton5.Location = new System.Drawing.Point(80, 20);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Text = "未匹配成功的主要材料和设备";
			this.groupBox2.Controls.Add(this.radioButton5);
			this.radioButton4.Checked = true;
			this.groupBox2.Location = new System.Drawing.Point(476, 2);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(300, 48);
			this.groupBox2.Text = "显示";
			this.panel2.Controls.Add(this.groupBox1);
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Dock = DockStyle.Top;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(800, 54);
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(8, 6);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Text = "不显示数量为0的材料";
			this.panel3.Controls.Add(this.checkBox1);
			this.panel3.Dock = DockStyle.Top;
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(800, 28);
			this.treeList.Bands.AddRange(new TreeListBand[] { this.treeListBand12 });
			this.treeListBand12.Caption = "承包人提供的主要材料和设备";
			this.treeListBand12.Bands.AddRange(new TreeListBand[] { this.treeListBand1, this.treeListBand2, this.treeListBand3, this.treeListBand4, this.treeListBand5, this.treeListBand6, this.treeListBand11, this.treeListBand10 });
			this.treeListBand11.Caption = "单价";
			this.treeListBand11.Bands.AddRange(new TreeListBand[] { this.treeListBand7, this.treeListBand8, this.treeListBand9 });
			this.treeList.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1, this.treeListColumn2, this.treeListColumn3, this.treeListColumn4, this.treeListColumn5, this.treeListColumn6, this.treeListColumn7, this.treeListColumn8, this.treeListColumn9, this.treeListColumn10 });
			this.treeListColumn1.Caption = "序号";
			this.treeListColumn1.FieldName = "XH";
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.ColumnEdit = this.repositoryItemTextEdit1;
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 0;
			this.treeListBand1.Caption = "序号";
			this.treeListBand1.Columns.Add(this.treeListColumn1);
			this.treeListColumn2.Caption = "名称";
			this.treeListColumn2.FieldName = "MC";
			this.treeListColumn2.Name = "treeListColumn2";
			this.treeListColumn2.ColumnEdit = this.repositoryItemTextEdit2;
			this.treeListColumn2.Visible = true;
			this.treeListColumn2.VisibleIndex = 1;
			this.treeListBand2.Caption = "名称";
			this.treeListBand2.Columns.Add(this.treeListColumn2);
			this.treeListColumn3.Caption = "型号规格";
			this.treeListColumn3.FieldName = "GG";
			this.treeListColumn3.Name = "treeListColumn3";
			this.treeListColumn3.ColumnEdit = this.repositoryItemTextEdit3;
			this.treeListColumn3.Visible = true;
			this.treeListColumn3.VisibleIndex = 2;
			this.treeListBand3.Caption = "型号规格";
			this.treeListBand3.Columns.Add(this.treeListColumn3);
			this.treeListColumn4.Caption = "单位";
			this.treeListColumn4.FieldName = "DW";
			this.treeListColumn4.Name = "treeListColumn4";
			this.treeListColumn4.ColumnEdit = this.repositoryItemTextEdit4;
			this.treeListColumn4.Visible = true;
			this.treeListColumn4.VisibleIndex = 3;
			this.treeListBand4.Caption = "单位";
			this.treeListBand4.Columns.Add(this.treeListColumn4);
			this.treeListColumn5.Caption = "数量";
			this.treeListColumn5.FieldName = "SL";
			this.treeListColumn5.Name = "treeListColumn5";
			this.treeListColumn5.ColumnEdit = this.repositoryItemTextEdit5;
			this.treeListColumn5.Visible = true;
			this.treeListColumn5.VisibleIndex = 4;
			this.treeListBand5.Caption = "数量";
			this.treeListBand5.Columns.Add(this.treeListColumn5);
			this.treeListColumn6.Caption = "风险系数(%)";
			this.treeListColumn6.FieldName = "FXXS";
			this.treeListColumn6.Name = "treeListColumn6";
			this.treeListColumn6.ColumnEdit = this.repositoryItemTextEdit6;
			this.treeListColumn6.Visible = true;
			this.treeListColumn6.VisibleIndex = 5;
			this.treeListBand6.Caption = "风险系数(%)";
			this.treeListBand6.Columns.Add(this.treeListColumn6);
			this.treeListColumn7.Caption = "基准单价(元)";
			this.treeListColumn7.FieldName = "JZDJ";
			this.treeListColumn7.Name = "treeListColumn7";
			this.treeListColumn7.ColumnEdit = this.repositoryItemTextEdit7;
			this.treeListColumn7.Visible = true;
			this.treeListColumn7.VisibleIndex = 6;
			this.treeListBand7.Caption = "基准单价(元)";
			this.treeListBand7.Columns.Add(this.treeListColumn7);
			this.treeListColumn8.Caption = "投标单价(元)";
			this.treeListColumn8.FieldName = "TBDJ";
			this.treeListColumn8.Name = "treeListColumn8";
			this.treeListColumn8.ColumnEdit = this.repositoryItemTextEdit8;
			this.treeListColumn8.Visible = true;
			this.treeListColumn8.VisibleIndex = 7;
			this.treeListBand8.Caption = "投标单价(元)";
			this.treeListBand8.Columns.Add(this.treeListColumn8);
			this.treeListColumn9.Caption = "发承包人确认单价(元)";
			this.treeListColumn9.FieldName = "QRDJ";
			this.treeListColumn9.Name = "treeListColumn9";
			this.treeListColumn9.ColumnEdit = this.repositoryItemTextEdit9;
			this.treeListColumn9.Visible = true;
			this.treeListColumn9.VisibleIndex = 8;
			this.treeListBand9.Caption = "发承包人确认单价(元)";
			this.treeListBand9.Columns.Add(this.treeListColumn9);
			this.treeListColumn10.Caption = "备注";
			this.treeListColumn10.FieldName = "BZ";
			this.treeListColumn10.Name = "treeListColumn10";
			this.treeListColumn10.ColumnEdit = this.repositoryItemTextEdit10;
			this.treeListColumn10.Visible = true;
			this.treeListColumn10.VisibleIndex = 9;
			this.treeListBand10.Caption = "备注";
			this.treeListBand10.Columns.Add(this.treeListColumn10);
			this.treeList.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTextEdit1, this.repositoryItemTextEdit2, this.repositoryItemTextEdit3, this.repositoryItemTextEdit4, this.repositoryItemTextEdit5, this.repositoryItemTextEdit6, this.repositoryItemTextEdit7, this.repositoryItemTextEdit8, this.repositoryItemTextEdit9, this.repositoryItemTextEdit10, this.repositoryItemTextEdit11, this.repositoryItemTextEdit12, this.repositoryItemTextEdit13, this.repositoryItemTextEdit14, this.repositoryItemTextEdit15, this.repositoryItemTextEdit16, this.repositoryItemTextEdit17, this.repositoryItemTextEdit18, this.repositoryItemTextEdit19, this.repositoryItemTextEdit20, this.repositoryItemTextEdit21, this.repositoryItemTextEdit22, this.repositoryItemTextEdit23, this.repositoryItemTextEdit24, this.repositoryItemTextEdit25, this.repositoryItemTextEdit26, this.repositoryItemTextEdit27, this.repositoryItemTextEdit28, this.repositoryItemTextEdit29, this.repositoryItemTextEdit30, this.repositoryItemTextEdit31, this.repositoryItemTextEdit32, this.repositoryItemTextEdit33, this.repositoryItemTextEdit34, this.repositoryItemTextEdit35, this.repositoryItemTextEdit36, this.repositoryItemTextEdit37, this.repositoryItemTextEdit38, this.repositoryItemTextEdit39, this.repositoryItemTextEdit40, this.repositoryItemTextEdit41, this.repositoryItemTextEdit42, this.repositoryItemTextEdit43, this.repositoryItemTextEdit44, this.repositoryItemTextEdit45, this.repositoryItemTextEdit46, this.repositoryItemTextEdit47, this.repositoryItemTextEdit48, this.repositoryItemTextEdit49, this.repositoryItemTextEdit50, this.repositoryItemTextEdit51, this.repositoryItemTextEdit52, this.repositoryItemTextEdit53, this.repositoryItemTextEdit54 });
			this.treeList.Dock = DockStyle.Fill;
			this.treeList.Name = "treeList";
			this.treeList.TabIndex = 0;
			this.ClientSize = new System.Drawing.Size(800, 500);
			this.Controls.Add(this.treeList);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "承包人提供的主要材料和设备清单窗体";
			this.Text = "承包人提供的主要材料和设备清单";
			((ISupportInitialize)(this.treeList)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
