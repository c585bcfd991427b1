/*
 * Lists the hardware mismatch errors from a CheckRet and lets the user choose how to continue. The
 * caller sets CRet, calls Init to fill the list and caption, and then shows the dialog modally.
 * Pressing btnOK applies the selected option and closes the dialog with OK. The form has no
 * control box, so btnOK is its only visible way to close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.QdViewShare.实名制
{
    /// <summary>
    /// Modal dialog listing the hardware mismatch errors and offering the choices rbCloseCheck and
    /// rbCloseProject. It has no close box.
    /// </summary>
    public class 检查投标硬件信息窗体 : Form
    {
        /// <summary>
        /// Set by the caller through CRet before Init runs. btnOK_Click reads it again to decide
        /// whether to lock checking.
        /// </summary>
        CheckRet _cRet;
        private System.ComponentModel.IContainer components = null;
        private Button btnOK;
        private Label label1;
        private ListBox lbErrors;
        private GroupBox gbOption;
        private RadioButton rbCloseCheck;
        private RadioButton rbCloseProject;

        public 检查投标硬件信息窗体()
        {
            InitializeComponent();
        }

        internal CheckRet CRet
        {
            get { return _cRet; }
            set { _cRet = value; }
        }

        public void Init(string msg)
        {
            // With no result set, the list and caption keep their designer text.
            if (CRet==null)
            {
                return;
            }
            // Cleared first, so calling Init a second time does not duplicate the entries.
            lbErrors.Items.Clear();
            foreach (var item in CRet.Errors)
            {
                lbErrors.Items.Add(item.Message);
                // The caption is rewritten for each error, so the last error's minutes are shown.
                // With errors of 5 and 12 minutes, it reads 12.
                gbOption.Text = string.Format("您已经超出使用期限{0}分钟，为了保证您投标是有效的，请做出如下选择：",item.DjMinutes);
            }
            
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // LockCheck is called only when rbCloseCheck is chosen and the result actually failed.
            if (rbCloseCheck.Checked && CRet!=null && CRet.IsOk==false)
                QDBusiness.SystemOfRealName.LockCheck();
            // This is a separate check, not an else branch. The project closes whenever this
            // option is selected, whether or not CRet failed.
            if ( rbCloseProject.Checked)
                RaldaZa.QD2013.QdViewShare.QdViewShareUIMethodCom.ShareUICom.CloseProjectTrue("无");
            // btnOK also carries DialogResult.OK from the designer, so both paths end the dialog
            // with OK.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        ///   
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbErrors = new System.Windows.Forms.ListBox();
            this.gbOption = new System.Windows.Forms.GroupBox();
            this.rbCloseCheck = new System.Windows.Forms.RadioButton();
            this.rbCloseProject = new System.Windows.Forms.RadioButton();
            this.gbOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Image = global::RaldaZa.QD2013.QdViewShare.Properties.Resources.wgOh;
            this.btnOK.Location = new System.Drawing.Point(187, 294);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(132, 34);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "您的电脑硬件已不匹配投标电脑：";
            // 
            // lbErrors
            // 
            this.lbErrors.Enabled = false;
            this.lbErrors.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.lbErrors.FormattingEnabled = true;
            this.lbErrors.ItemHeight = 14;
            this.lbErrors.Location = new System.Drawing.Point(15, 33);
            this.lbErrors.Name = "lbErrors";
            this.lbErrors.Size = new System.Drawing.Size(520, 116);
            this.lbErrors.TabIndex = 1;
            // 
            // gbOption
            // 
            this.gbOption.Controls.Add(this.rbCloseCheck);
            this.gbOption.Controls.Add(this.rbCloseProject);
            this.gbOption.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.gbOption.Location = new System.Drawing.Point(15, 164);
            this.gbOption.Name = "gbOption";
            this.gbOption.Size = new System.Drawing.Size(520, 120);
            this.gbOption.TabIndex = 2;
            this.gbOption.TabStop = false;
            this.gbOption.Text = "您已经超出使用期限5分钟，为了保证您投标是有效的，请做出如下选择：";
            // 
            // rbCloseCheck
            // 
            this.rbCloseCheck.AutoSize = true;
            this.rbCloseCheck.Checked = true;
            this.rbCloseCheck.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.rbCloseCheck.Location = new System.Drawing.Point(12, 25);
            this.rbCloseCheck.Name = "rbCloseCheck";
            this.rbCloseCheck.Size = new System.Drawing.Size(497, 24);
            this.rbCloseCheck.TabIndex = 0;
            this.rbCloseCheck.TabStop = true;
            this.rbCloseCheck.Text = "关闭软件时不再检查，出标后请您打包重新上传或删除投标附件，由于附件不匹配导致投标文件无";
            this.rbCloseCheck.UseVisualStyleBackColor = true;
            // 
            // rbCloseProject
            // 
            this.rbCloseProject.AutoSize = true;
            this.rbCloseProject.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.rbCloseProject.Location = new System.Drawing.Point(12, 56);
            this.rbCloseProject.Name = "rbCloseProject";
            this.rbCloseProject.Size = new System.Drawing.Size(425, 24);
            this.rbCloseProject.TabIndex = 1;
            this.rbCloseProject.Text = "关闭软件。并按照工程登录投标机（电脑）进行下载，然后打开投标";
            this.rbCloseProject.UseVisualStyleBackColor = true;
            // 
            // 检查投标硬件信息窗体
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 335);
            this.ControlBox = false;
            this.Controls.Add(this.gbOption);
            this.Controls.Add(this.lbErrors);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "检查投标硬件信息窗体";
            this.Text = "如何继续投标";
            this.gbOption.ResumeLayout(false);
            this.gbOption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
