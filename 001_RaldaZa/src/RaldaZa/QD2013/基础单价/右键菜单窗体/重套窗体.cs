/*
 * Declares a Windows Forms dialog that holds a selector, the workspace, a list of items, an
 * over-limit flag, two counts stored as strings, and a text box, a check box and two buttons.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
	/// <summary>
	/// 重套定额窗体
	/// </summary>
    public class 重套窗体 : System.Windows.Forms.Form
    {
		private XmSelector xmSelector;

		private IDocumentWorkspace documentWorkspace;

		/// <summary>
		/// 当前要处理的子目
		/// </summary>
		private List<RaldaZa.QD2013.Model.XmItem> items;

		/// <summary>
		/// 是否超出清单项要求的个数
		/// </summary>
		private bool isOverLimit;

		/// <summary>
		/// 已经套入的定额个数
		/// </summary>
		private string appliedCount;

		/// <summary>
		/// 一共可以套入的定额个数
		/// </summary>
		private string totalCount;

		private IContainer components;

		private XmSelectionControl xmSelectionControl;

		private System.Windows.Forms.Button button1;

		private System.Windows.Forms.Button button2;

		private TextBox textBox1;

		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.CheckBox checkBox1;

		/// <summary>
		/// 是否不包含已经失效的定额
		/// </summary>
		public bool IsDisHis { get; set; }
    }
}
