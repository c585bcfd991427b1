/*
 * A Windows Forms dialog with a TreeView, an image list and buttons over a document workspace. The
 * nested CatalogRow pairs a GcCatalog with a selected flag.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.Utility;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic.CompilerServices;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
	public class BatchSetCsForm : Form
	{
		private class CatalogRow
		{
			private GcCatalog _catalog;

			private bool _selected;

			public GcCatalog Catalog
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}
		}

		/// <summary>
		/// This auto-property has storage separate from _workspace, so setting it does not fill
		/// that field. NoInlining keeps both accessors as real calls.
		/// </summary>
		public IDocumentWorkspace documentWorkspace
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set;
		}

		private IDocumentWorkspace _workspace;

		private IContainer components;

		private TreeView treeView1;

		private Button button3;

		private Button button2;

		public ImageList imgList1;

		private Button btnReverseSelect;
	}
}
