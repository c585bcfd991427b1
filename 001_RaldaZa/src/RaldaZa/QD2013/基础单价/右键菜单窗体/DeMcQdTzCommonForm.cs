/*
 * Declares the state of a Windows Forms dialog: an ActionName value, a selector, the document
 * workspace, a list of selected items, four private flags, and its text box, buttons, check boxes,
 * group box, selection control and three flow layout panels. The public flags AddDeGcl and
 * AddDeGclByDif are plain auto-properties.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
	/// <summary>
	/// 清单套定额公共窗体
	/// </summary>
    public class DeMcQdTzCommonForm : System.Windows.Forms.Form
    {
		private ActionName actionName;

		private XmSelector xmSelector;

        private IDocumentWorkspace documentWorkspace;
        /// <summary>
        /// 已经套用过的定额/缺少的定额 添加到已选择定额窗口里面来
        /// </summary>
        private List<RaldaZa.QD2013.Model.XmItem> selectedItems;

        /// <summary>
        /// These four private flags default to false, and none is tied to the public
        /// auto-properties below.
        /// </summary>
        private bool replaceDeGclToQd;

        /// <summary>
        /// The public AddDeGclByDif auto-property has its own backing storage, so assigning it
        /// leaves this field unchanged.
        /// </summary>
        private bool addDeGclByDif;

        private bool addDeGclToSamePrice;

        private bool addDeGclByPriceDiff;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// 查找范围选择框
        /// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private XmSelectionControl xmSelectionControl;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        /// <summary>
        /// A FlowLayoutPanel places its child controls one after another and wraps them to the next
        /// row or column as space runs out.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.CheckBox checkBox4;

		/// <summary>
		/// 是否添加定额工程量
		/// </summary>
		public bool AddDeGcl { get; set; }
        /// <summary>
        /// 是否添加与人机材不一致的定额的工程量
        /// </summary>
        public bool AddDeGclByDif { get; set; }
    }
}
