/*
 * Declares a Windows Forms dialog that holds a selector, the workspace, a list of items, two raw
 * text values, several numeric and boolean working fields, and its text boxes, radio buttons,
 * check box and an ErrorProvider. Outside code can read and write SelectElements, Sl,
 * IncludeChildNodes and the public haveXs field.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
	/// <summary>
	/// 工程量系数调整窗体
	/// </summary>
    public class 工程量系数调整窗体 : System.Windows.Forms.Form
    {
		private XmSelector xmSelector;

		private IDocumentWorkspace documentWorkspace;

		private List<RaldaZa.QD2013.Model.XmItem> items;

		/// <summary>
		/// These values are stored as strings, so any numeric use requires parsing them.
		/// </summary>
		private string textValue1;

		private string textValue2;

		/// <summary>
		/// 如果是套定额调整系数，且不是0调成1，则为false
		/// </summary>
		public bool haveXs;

		/// <summary>
		/// 当前子目的实际工程量
		/// </summary>
		private double actualQuantity;

		/// <summary>
		/// 当前人工费
		/// </summary>
		private double laborCost;

		/// <summary>
		/// 是否需要 将分子目工程量进行再次计算
		/// </summary>
		private bool needRecalculateSubQuantity;

		private IContainer components;

		private XmSelectionControl xmSelectionControl;

		private Label label1;

		private TextBox textBox1;

		private Button button1;

		private Button button2;

		private GroupBox groupBox1;

		private Label label2;

		private CheckBox checkBox1;

		private GroupBox groupBox2;

		private TextBox textBox2;

		private Label label3;

		private GroupBox groupBox3;

		private RadioButton radioButton1;

		private RadioButton radioButton2;

		private Label label4;

		/// <summary>
		/// A WinForms ErrorProvider shows an icon beside a control, with a message when an error
		/// text is set for that control.
		/// </summary>
		private ErrorProvider errorProvider1;

		private GroupBox groupBox4;

		private TextBox textBox3;

		private RadioButton radioButton3;

		private RadioButton radioButton4;

		private RadioButton radioButton5;

		private RadioButton radioButton6;

		/// <summary>
		/// 选中的要处理的子目
		/// </summary>
		public List<RaldaZa.QD2013.Model.XmItem> SelectElements { get; set; }

		/// <summary>
		/// An auto-property that stays 0.0 until something sets it.
		/// </summary>
		public double Sl { get; set; }

		/// <summary>
		/// 是否包含子节点
		/// </summary>
		public bool IncludeChildNodes { get; set; }
    }
}
