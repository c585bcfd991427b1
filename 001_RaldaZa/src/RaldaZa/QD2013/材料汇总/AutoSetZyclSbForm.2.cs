/*
 * Declares the state and controls of a document expansion view: a workspace reference, five
 * labels, two check boxes, a pair of radio buttons, two TextBoxEx inputs and OK and Cancel
 * ButtonEx buttons.
 */
using RaldaZa.Framework.UIBase;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
	public class AutoSetZyclSbForm : BaseDocumentExpansionView
	{

		private IDocumentWorkspace workspace;

		private IContainer components;


		private Label label1;

		private Label label2;

		private Label label3;

		private Label label4;

		private Label label5;

		private CheckBox checkBox1;

		private CheckBox checkBox2;

		private RadioButton radioButton1;

		private RadioButton radioButton2;

		private TextBoxEx textBox1;

		private TextBoxEx textBox2;

		private ButtonEx btnOk;

		private ButtonEx btnCancel;
	}
}
