using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.相同清单组价应用
{
    /// <summary>
    /// 复制设置: how the applied rations go under a bill: after its own (追加), in place of its rations of the
    /// same code (更新同编号定额), or in place of all its rations (替换全部定额). Unless closed with 确定 the
    /// rations are added after the bill's own.
    /// </summary>
    public class CopySettingFm : Form
    {
        private GroupBox groupBox1;
        private RadioButton rbtnAdd;
        private RadioButton rbtnUpdate;
        private RadioButton rbtnReplace;
        private Button btnOK;
        private Button btnCancel;

        public CopySettingFm(IDocumentWorkspace workspace)
        {
            this.Workspace = workspace;
            InitializeComponent();
        }

        /// <summary>
        /// The workspace whose bills are applied to.
        /// </summary>
        public IDocumentWorkspace Workspace { get; private set; }

        /// <summary>
        /// 更新同编号定额: the bill's rations of the codes applied are taken out first.
        /// </summary>
        public bool UpdateSameCode
        {
            get { return this.DialogResult == DialogResult.OK && this.rbtnUpdate.Checked; }
        }

        /// <summary>
        /// 替换全部定额: all the bill's rations are taken out first.
        /// </summary>
        public bool ReplaceAll
        {
            get { return this.DialogResult == DialogResult.OK && this.rbtnReplace.Checked; }
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.rbtnAdd = new RadioButton();
            this.rbtnUpdate = new RadioButton();
            this.rbtnReplace = new RadioButton();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtnAdd);
            this.groupBox1.Controls.Add(this.rbtnUpdate);
            this.groupBox1.Controls.Add(this.rbtnReplace);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(220, 100);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "定额复制方式";
            // 
            // rbtnAdd
            // 
            this.rbtnAdd.AutoSize = true;
            this.rbtnAdd.Checked = true;
            this.rbtnAdd.Location = new System.Drawing.Point(12, 22);
            this.rbtnAdd.Name = "rbtnAdd";
            this.rbtnAdd.Text = "追加";
            // 
            // rbtnUpdate
            // 
            this.rbtnUpdate.AutoSize = true;
            this.rbtnUpdate.Location = new System.Drawing.Point(12, 46);
            this.rbtnUpdate.Name = "rbtnUpdate";
            this.rbtnUpdate.Text = "更新同编号定额";
            // 
            // rbtnReplace
            // 
            this.rbtnReplace.AutoSize = true;
            this.rbtnReplace.Location = new System.Drawing.Point(12, 70);
            this.rbtnReplace.Name = "rbtnReplace";
            this.rbtnReplace.Text = "替换全部定额";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(76, 124);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(157, 124);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "取消";
            // 
            // CopySettingFm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 161);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopySettingFm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "复制设置";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
