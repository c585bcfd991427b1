/*
 * A Windows Forms dialog that holds a Document and two CatalogData values next to a workspace. Its
 * controls are a list box, two TreeViews, an image list and several buttons laid out in nested
 * panels.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.Helps;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic.CompilerServices;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
	public class ImportCatalog : Form
	{
		private IDocumentWorkspace _workspace;

		/// <summary>
		/// Null until assigned, like every other field here that has no initializer.
		/// </summary>
		private Document _destDoc;

		private CatalogData _srcCatalogData;

		private CatalogData _destCatalogData;

		private IContainer components;

		private ListBox listBox1;

		private Panel panel2;

		private TreeView treeView3;

		private Panel panel3;

		private Button btnAllDo;

		private Button btnDo;

		private Panel panel4;

		private Label label1;

		private Panel panel6;

		private Panel panel7;

		private Panel panel9;

		private Button btn4;

		private Label label3;

		private Panel panel11;

		private Button btnBatchDefpros;

		private Button StrDefProp;

		private Button button7;

		private Button btnPreview;

		private Button button8;

		private Button button9;

		private Button button10;

		public ImageList imgList1;

		private TreeView TrwOrignDoc;

		private Label label14;

		/// <summary>
		/// An auto-property distinct from the _workspace field, so a caller setting
		/// documentWorkspace does not fill _workspace.
		/// </summary>
		public IDocumentWorkspace documentWorkspace
		{
			get;
			set;
		}
	}
}
