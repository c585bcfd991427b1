/*
 * A Windows Forms dialog over a workspace and one GcCatalog, with a TreeView, a label, three check
 * boxes, two radio buttons and two buttons in group boxes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.Utility;
using Microsoft.VisualBasic.CompilerServices;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
	public class frmCopyDefprosToSameCat : Form
	{
		private IDocumentWorkspace _workspace;

		private GcCatalog _curCat;

		private IContainer components;

		private Panel panel2;

		private Panel panel3;

		private TreeView treeSrcDoc;

		private GroupBox groupBox1;

		private Label lblCurDir;

		private GroupBox groupBox3;

		private CheckBox chkChildren;

		private CheckBox chkDefprops;

		private GroupBox groupBox4;

		/// <summary>
		/// If both radio buttons share a parent and keep AutoCheck on, checking one clears the
		/// other.
		/// </summary>
		private RadioButton rdoDefpropSurrogate;

		private RadioButton rdoDefpropOverwrite;

		private Button btnCancel;

		private Button btnOk;

		private CheckBox checkBox1;

		public IDocumentWorkspace documentWorkspace
		{
			get;
			set;
		}

		public GcCatalog CurCat
		{
			get;
			set;
		}
	}
}
