/*
 * Holds the state of the form that replaces management fee and profit. The state is three static
 * decimals and a static form reference shared across instances, the fee list and workspace it
 * works on, a RefreshData callback, and three labelled numeric entries with three buttons.
 */
using RaldaZa.Framework.UIBase;
using RaldaZa.Framework.UIBase.DevEx17_2;
using RaldaZa.QD2013.Model;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.取费设置
{
    /// <summary>
    /// 管理费和利润替换窗体
    /// </summary>
    public partial class GlfManagerForm : Form
    {
        /// <summary>
        /// These are static, so all three values outlive any single form and every instance sees
        /// the same values for the life of the process.
        /// </summary>
        private static decimal savedValue1;
        private static decimal savedValue2;
        private static decimal savedValue3;
        private static GlfManagerForm instance;
        private FlList flList;
        private IDocumentWorkspace workspace;
        private Action refreshData;

        public Action RefreshData
        {
            get;
            set;
        }

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private NumericUpDown numericUpDown3;
        private Button button1;
        private Button button2;
        private Button button3;
    }
}
