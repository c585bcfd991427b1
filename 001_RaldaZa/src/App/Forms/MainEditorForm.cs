/*
 * A Windows Forms form whose state is a data source, internal tree and tab views, an editor, a
 * loader, options and a public Result field.
 */
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;

namespace App.Forms
{
	internal class MainEditorForm : Form
	{ 
		private object dataSource;
		internal object treeView;
		internal object tabView;
		private object editor;
		public object Result;
		private object loader;
		private object options;

		/// <summary>
		/// A parameterless delegate that returns a value of type T.
		/// </summary>
		private delegate T ValueGetter<T>();
	}
}
