/*
 * Declares a form holding a document workspace and a list of WjtzXm items, with a top panel, a
 * main panel, five labels, a combo box, a button, a ListView, and OK and Cancel buttons.
 */
using RaldaZa.QD2013.QDBusiness;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.材料汇总
{
	public class 机械一体化窗体 : Form
	{

		private IDocumentWorkspace workspace;

		private List<WjtzXm> adjustmentItems;


		private IContainer components;

		private Panel panelTop;

		private Label label1;

		private Label label2;

		private Label label3;

		private ComboBox comboBox;

		private Button button1;

		private Label label4;

		private Label label5;

		private Panel panelMain;

		private ListView listView;

		private Button btnOk;

		private Button btnCancel;
	}
}
