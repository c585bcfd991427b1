/*
 * Declares a selection form for ClHzItem material summary entries. Callers read and write
 * HzItemList, SelectedList and LastTimeSelectList directly as public fields, while private fields
 * keep an XML config element, a two-level catalog lookup, selected keys, a second item list and a
 * filter string. The controls include two XtraTabControls with four tab pages, many panels, check
 * boxes, combo boxes and buttons, and a public cxTreeList with seven columns that draws on check,
 * combo and text repository editors.
 */
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;
namespace RaldaZa.QD2013.材料汇总
{
	public class ItemSelectForm : Form
	{

		/// <summary>
		/// XML element for configuration; LINQ to XML type, null until assigned.
		/// </summary>
		private XElement configElement;

		/// <summary>
		/// Two-level lookup: an outer string key selects an inner dictionary, whose string key
		/// selects a PriceAdjustCatalog.CatalogEntry, so an entry is found by two strings.
		/// </summary>
		private Dictionary<string, Dictionary<string, PriceAdjustCatalog.CatalogEntry>> categoryMap;
		private IDocumentWorkspace workspace;
		private List<string> selectedKeys;

		/// <summary>
		/// Public field typed as IEnumerable, so it may be a lazy sequence, and enumerating it more
		/// than once may repeat work.
		/// </summary>
		public IEnumerable<ClHzItem> HzItemList;

		private List<ClHzItem> filteredItems;

		/// <summary>
		/// Public list that code outside the form can read or replace directly.
		/// </summary>
		public List<ClHzItem> SelectedList;

		/// <summary>
		/// Public as well; it has the same element type as SelectedList.
		/// </summary>
		public List<ClHzItem> LastTimeSelectList;

		/// <summary>
		/// Filter string; null until assigned, so string operations on it need a null check.
		/// </summary>
		private string filterText;


		private IContainer components;

		private PanelControl panelControl1;

		private XtraTabControl xtraTabControl1;

		private XtraTabPage xtraTabPage1;

		private TextEdit textEdit1;

		private NumericUpDown numericUpDown1;

		private CheckBox checkBox1;

		private Label label1;

		private Label label2;

		private ComboBox comboBox1;

		private GroupBox groupBox1;

		private RadioButton radioButton1;

		private RadioButton radioButton2;

		private CheckBox checkBox2;

		private Label label3;

		private PanelControl panelControl2;

		private CheckBox checkBox3;

		private CheckBox checkBox4;

		private CheckBox checkBox5;

		private CheckBox checkBox6;

		private CheckBox checkBox7;

		private CheckBox checkBox8;

		private PanelControl panelControl3;

		private XtraTabPage xtraTabPage2;

		private ComboBox comboBox2;

		private Label label4;

		private XtraTabPage xtraTabPage3;

		private PanelControl panelControl4;

		private ComboBox comboBox3;

		private Label label5;

		private PanelControl panelControl5;

		private SimpleButton simpleButton1;

		private PanelControl panelControl6;

		private PanelControl panelControl7;

		private SimpleButton simpleButton2;

		private SimpleButton simpleButton3;

		private SimpleButton simpleButton4;

		private PanelControl panelControl8;

		private XtraTabControl xtraTabControl2;

		private XtraTabPage xtraTabPage4;

		private Panel panel1;

		private PanelControl panelControl9;

		private ComboBox comboBox4;

		private Label label6;

		/// <summary>
		/// Public, so code outside the form can reach this cxTreeList directly rather than through
		/// the form.
		/// </summary>
		public cxTreeList grid;

		private TreeListColumn treeListColumn1;

		private RepositoryItemCheckEdit repositoryItemCheckEdit1;

		private TreeListColumn treeListColumn2;

		private TreeListColumn treeListColumn3;

		private TreeListColumn treeListColumn4;

		private TreeListColumn treeListColumn5;

		private TreeListColumn treeListColumn6;

		private RepositoryItemComboBox repositoryItemComboBox1;

		private RepositoryItemComboBox repositoryItemComboBox2;

		private TreeListColumn treeListColumn7;

		private RepositoryItemTextEdit repositoryItemTextEdit1;

		private SimpleButton simpleButton5;

		private Button button1;

		private Button button2;

		private CheckBox checkBox9;

		private CheckBox checkBox10;
	}
}
