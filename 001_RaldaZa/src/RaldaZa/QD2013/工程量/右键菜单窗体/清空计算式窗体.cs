/*
 * Holds the controls of a WinForms dialog: a keyword text box with its label, OK and Cancel
 * buttons, two panels, a range group box and an XmSelectionControl.
 */
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
	public class 清空计算式窗体 : Form
	{

		private IContainer components;

		private Button btnOk;

		private Button btnCancel;

		private TextBox txtKeyword;

		private Label lblKeyword;

		private Panel panelBottom;

		private Panel panelMain;

		private GroupBox groupBoxRange;

		private XmSelectionControl xmSelection;
	}
}
