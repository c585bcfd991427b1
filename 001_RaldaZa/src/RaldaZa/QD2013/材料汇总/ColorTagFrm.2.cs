/*
 * Declares a small form pairing a DevExpress ColorEdit with a ComboBoxEdit, a label and an OK
 * button.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
	public class ColorTagFrm : Form
	{

		/// <summary>
		/// Static, so this one reference is shared by every ColorTagFrm object, as is treeList
		/// below.
		/// </summary>
		private static ColorTagFrm instance;

		private IDocumentWorkspace workspace;

		private static TreeList treeList;


		private IContainer components;

		private ColorEdit colorEdit;

		private Button btnOk;

		private Label label;

		private ComboBoxEdit comboBoxEdit;
	}
}
