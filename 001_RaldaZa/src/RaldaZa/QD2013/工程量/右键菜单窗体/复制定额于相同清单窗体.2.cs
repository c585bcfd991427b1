/*
 * Declares the state of a Windows Forms dialog built around two catalog tree views and an item
 * tree list: copy options, a list of IMemento objects, a map from int keys to XmItem lists, a
 * scale factor and a loaded flag. Its one piece of logic, the Document property, reads through the
 * workspace field, so that field must be set before Document is used.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.UIControl;
using RaldaZa.Framework.UIBase;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.Repository;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
	public class 复制定额于相同清单窗体 : Form
	{
		private QuotaCopyOptions copyOptions;

		private List<IMemento> mementos;

		private IDocumentWorkspace workspace;

		private bool isLoaded;

		/// <summary>
		/// Each int key maps to a list of XmItem; a key with no entry has no list, so reading it
		/// through the indexer throws KeyNotFoundException unless the key is checked first.
		/// </summary>
		private Dictionary<int, List<XmItem>> matchedItems;

		private float scaleRatio;

		private IContainer components;

		private Panel panel1;

		private GroupBox groupBox1;

		public cxTreeView tvCatalogs1;

		private GroupBox groupBox2;

		private GroupBox groupBox3;

		public cxTreeView tvCatalogs2;

		private Panel panel2;

		private Panel panel3;

		private Panel panel4;

		public cxTreeList tlXmList;

		private TreeListColumn treeListColumn1;

		private TreeListColumn treeListColumn2;

		private RepositoryItemCheckEdit repositoryItemCheckEdit1;

		private TreeListColumn treeListColumn3;

		private TreeListColumn treeListColumn4;

		private TreeListColumn treeListColumn5;

		public ImageList imgList1;

		private GroupBox groupBox4;

		private CheckBox checkBox1;

		private CheckBox checkBox2;

		private CheckBox checkBox3;

		private CheckBox checkBox4;

		private CheckBox checkBox5;

		private Button button1;

		private GroupBox groupBox5;

		private CheckBox checkBox6;

		private CheckBox checkBox7;

		private CheckBox checkBox8;

		private RadioButton radioButton1;

		private RadioButton radioButton2;

		private TreeListColumn treeListColumn6;

		private TreeListColumn treeListColumn7;

		private Button button2;

		private Panel panel5;

		private GroupBox groupBox6;

		private CheckBox checkBox9;

		private GroupBox groupBox7;

		private RadioButton radioButton3;

		private RadioButton radioButton4;

		private Panel panel6;

		private RadioButton radioButton5;

		private RadioButton radioButton6;

		private Panel panel7;

		private FlowLayoutPanel flowLayoutPanel1;

		private RadioButton radioButton7;

		private Button button3;

		private GroupBox groupBox8;

		private RadioButton radioButton8;

		private RadioButton radioButton9;

		private TreeListColumn treeListColumn8;

		/// <summary>
		/// Reads workspace.Document on every call rather than caching it, so it reflects any later
		/// change to the workspace; with a null workspace it throws NullReferenceException.
		/// </summary>
		private RaldaZa.QD2013.Model.Document Document
		{
			get
			{
				return this.workspace.Document;
			}
		}
	}
}
