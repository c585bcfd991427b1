namespace RaldaZa.Framework.UIBase {
    partial class ChangeOrNewPasswordForm {
        /// <summary>
        /// The old password (hidden for a new one), the new password twice, and OK and Cancel, one
        /// row each in a flow panel so that a hidden row leaves no gap.
        /// </summary>
        private void InitializeComponent() {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblPasswordOrg = new System.Windows.Forms.Label();
            this.txtPasswordOrg = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPasswordAgain = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Controls.Add(this.lblPasswordOrg);
            this.flowLayoutPanel1.Controls.Add(this.txtPasswordOrg);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.txtPassword);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Controls.Add(this.txtPasswordAgain);
            this.flowLayoutPanel1.Controls.Add(this.btnOK);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            // 
            // labels and boxes
            // 
            this.lblPasswordOrg.Size = new System.Drawing.Size(90, 24);
            this.lblPasswordOrg.Text = "原登录密码：";
            this.lblPasswordOrg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtPasswordOrg.PasswordChar = '*';
            this.txtPasswordOrg.Size = new System.Drawing.Size(180, 21);
            this.txtPasswordOrg.TabIndex = 0;
            this.flowLayoutPanel1.SetFlowBreak(this.txtPasswordOrg, true);
            this.txtPasswordOrg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPasswordOrg_KeyDown);
            this.label2.Size = new System.Drawing.Size(90, 24);
            this.label2.Text = "新登录密码：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(180, 21);
            this.txtPassword.TabIndex = 1;
            this.flowLayoutPanel1.SetFlowBreak(this.txtPassword, true);
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            this.label3.Size = new System.Drawing.Size(90, 24);
            this.label3.Text = "再次输入：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtPasswordAgain.PasswordChar = '*';
            this.txtPasswordAgain.Size = new System.Drawing.Size(180, 21);
            this.txtPasswordAgain.TabIndex = 2;
            this.flowLayoutPanel1.SetFlowBreak(this.txtPasswordAgain, true);
            this.txtPasswordAgain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPasswordAgain_KeyDown);
            // 
            // btnOK, btnCancel
            // 
            this.btnOK.Margin = new System.Windows.Forms.Padding(114, 8, 3, 3);
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ChangeOrNewPasswordForm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 130);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeOrNewPasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改登录密码";
            this.Shown += new System.EventHandler(this.ChangeOrNewPasswordForm_Shown);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
