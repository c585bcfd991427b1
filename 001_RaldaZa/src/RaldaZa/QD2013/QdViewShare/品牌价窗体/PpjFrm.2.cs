/*
 * Holds the brand price form's state and controls as private fields: a standard ID, a helper
 * reference, and the toolbar, table and button controls. No method here reads or writes any of
 * them.
 */
using System.ComponentModel;
using System.Windows.Forms;


using RaldaZa.QD2013;
using RaldaZa.QD2013.BaseService.DataService;
using RaldaZa.QD2013.BaseService.UIService;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.MoneyControler;
using RaldaZa.QD2013.QdViewShare.其它材料价格引用;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.DataItem;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.Model.DataCenter;
using RaldaZa.QD2013.Model.DataCenter.View;
using RaldaZa.QD2013.DataSource;

namespace RaldaZa.QD2013.QdViewShare.品牌价窗体
{
    /// <summary>
    /// Brand price dialog; StandardID stays "" until set.
    /// </summary>
    public partial class PpjFrm : Form
    {
        /// <summary>
        /// Starts as an empty string rather than null, so string calls on it do not throw before it
        /// is set.
        /// </summary>
        string StandardID = "";

        /// <summary>
        /// Declared without an initializer, so it is null until assigned.
        /// </summary>
        PpjHelper ppjHpr;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// The brand price table control. Like the other control fields, it has no initializer.
        /// </summary>
        private PpjTableControl ppjTableControl1;
        /// <summary>
        /// The toolbar and the items that can sit on it: a combo box, a text box, a label and two
        /// separators.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    }
}
