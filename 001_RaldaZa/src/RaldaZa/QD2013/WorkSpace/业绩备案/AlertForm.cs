/*
 * A modal notice shown after a successful sign-in. Alert creates the form, copies the project
 * name, type and registration time into its public fields and then shows it over the given parent.
 * Because the fields are filled in after the constructor has run, the constructor cannot read
 * them; they are set by the time ShowDialog displays the form. The click handler closes the form
 * with an OK result. Each radio handler clears the other button.
 */
using RaldaZa.Framework.Core.YJBA;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    public partial class AlertForm : Form
    {
        /// <summary>
        /// 提示窗口（项目名称)-（ProjectName）
        /// </summary>
        public string ProjectName;

        /// <summary>
        /// 提示窗口(专业类型项目判断)-（ZYType）
        /// </summary>
        public string ZYType;

        /// <summary>
        /// 提示窗口(提示信息更具备案时间判断)-（RegTime ）
        /// </summary>
        public string RegTime;

        /// <summary>
        /// 获取业绩备案登录账号弹出窗口提示
        /// </summary>
        public string GetTxt;

        /// <summary>
        /// 业绩备案弹出窗口
        /// </summary>
        public AlertForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 弹出提示窗口
        /// </summary>
        public static void Alert(IWin32Window parent, string projectName, string zyType, string regTime)
        {
            // The three values are assigned between construction and ShowDialog, so they are in
            // place before the dialog appears.
            AlertForm formealt = new AlertForm();
            formealt.ProjectName = projectName;
            formealt.ZYType = zyType;
            formealt.RegTime = regTime;
            // ShowDialog blocks until the notice is closed, so Alert returns only after the user
            // dismisses it.
            formealt.ShowDialog(parent);
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void AlertForm_Click(object sender, EventArgs e)
        {
            // The result is set before Close, so ShowDialog returns OK when this handler closes
            // the form.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs on every change of radioJE, whether it becomes checked or unchecked, and each time
        /// sets radioSL to unchecked.
        /// </summary>
        private void radioJE_CheckedChanged(object sender, EventArgs e)
        {
            this.radioSL.Checked = false;
        }

        /// <summary>
        /// Mirrors radioJE_CheckedChanged: any change to radioSL sets radioJE to unchecked.
        /// </summary>
        private void radioSL_CheckedChanged(object sender, EventArgs e)
        {
            this.radioJE.Checked = false;
        }
        private System.ComponentModel.IContainer components = null;
        private Label label2;
        private Label label1;
        private Label label4;
        private Label label3;
        private Label label6;
        private Label label5;
        private Label label7;
        private RadioButton radioSL;
        private RadioButton radioJE;
        private GroupBox groupBox1;
        private Button btnCancel;
        private Button btnOk;
    }
}
