/*
 * A two-choice dialog for the lock type. The caller shows it, the user picks one of two radio
 * buttons, and the caller reads lockTypeStr after it closes. The value is "费率" or "金额" after OK,
 * and stays empty after Cancel or any other close. The Document given to the constructor or setter
 * is only stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    public class LockAqwmsgf : Form
    {        
        Model.Document m_doc;
        /// <summary>
        /// 计算程序
        /// </summary>
        public Model.Document Document
        {
            set { m_doc = value; }
            get { return m_doc; }
        }
        /// <summary>
        /// Starts empty, so a caller can tell that no type was confirmed.
        /// </summary>
        private string _lockTypeStr { get; set; } = "";

        public string lockTypeStr
        {
            get { return _lockTypeStr; }
            set { _lockTypeStr = value; }
        }
        public LockAqwmsgf()
        {
            InitializeComponent();
        }

        public LockAqwmsgf(Document doc)
        {
            m_doc = doc;
            InitializeComponent();
        }


        public void Init()
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With neither button checked, OK shows a prompt and the dialog stays open until a
            // type is chosen.
            if (rdbFL.Checked == false & rdbJE.Checked == false)
            {
                MessageBox.Show("请选择锁定类型！");
                return;
            }
            
            // Only two radio buttons exist, so an unchecked rdbFL here means rdbJE is checked.
            if (rdbFL.Checked)
            {
                lockTypeStr = "费率";
            }
            else
            {
                lockTypeStr = "金额";
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbFL = new System.Windows.Forms.RadioButton();
            this.rdbJE = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(120, 74);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(67, 26);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确认(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 74);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbFL);
            this.panel1.Controls.Add(this.rdbJE);
            this.panel1.Location = new System.Drawing.Point(24, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(268, 32);
            this.panel1.TabIndex = 7;
            // 
            // rdbFL
            // 
            this.rdbFL.AutoSize = true;
            this.rdbFL.Location = new System.Drawing.Point(113, 7);
            this.rdbFL.Name = "rdbFL";
            this.rdbFL.Size = new System.Drawing.Size(47, 16);
            this.rdbFL.TabIndex = 0;
            this.rdbFL.TabStop = true;
            this.rdbFL.Text = "费率";
            this.rdbFL.UseVisualStyleBackColor = true;
            // 
            // rdbJE
            // 
            this.rdbJE.AutoSize = true;
            this.rdbJE.Location = new System.Drawing.Point(35, 6);
            this.rdbJE.Name = "rdbJE";
            this.rdbJE.Size = new System.Drawing.Size(47, 16);
            this.rdbJE.TabIndex = 1;
            this.rdbJE.TabStop = true;
            this.rdbJE.Text = "金额";
            this.rdbJE.UseVisualStyleBackColor = true;
            // 
            // LockAqwmsgf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 112);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "LockAqwmsgf";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "锁定安全文明施工措施费";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;

        private Panel panel1;
        private RadioButton rdbJE;
        private RadioButton rdbFL;
    }
}
