namespace RaldaZa.QD2013
{
    partial class DWGCConfigForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.label1 = new System.Windows.Forms.Label();
            this.edtMC = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboRations = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtRationType = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cboZJMB = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboXXJ = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxMachineSet = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPayTaxMode = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称：";
            // 
            // edtMC
            // 
            this.edtMC.Location = new System.Drawing.Point(64, 20);
            this.edtMC.Name = "edtMC";
            this.edtMC.Size = new System.Drawing.Size(257, 21);
            this.edtMC.TabIndex = 1;
            this.edtMC.TextChanged += new System.EventHandler(this.edtMC_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "项目类型(&T)：";
            // 
            // cboRations
            // 
            this.cboRations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRations.Location = new System.Drawing.Point(90, 97);
            this.cboRations.Name = "cboRations";
            this.cboRations.Size = new System.Drawing.Size(231, 20);
            this.cboRations.TabIndex = 3;
            this.cboRations.Text = "cboRations";
            this.cboRations.SelectedIndexChanged += new System.EventHandler(this.cboRations_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 178);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "项目子类(&Y)：";
            // 
            // edtRationType
            // 
            this.edtRationType.Location = new System.Drawing.Point(90, 175);
            this.edtRationType.Name = "edtRationType";
            this.edtRationType.ReadOnly = true;
            this.edtRationType.Size = new System.Drawing.Size(231, 21);
            this.edtRationType.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 255);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "单位工程模板(&M)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 333);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "取费文件编号：";
            // 
            // cboZJMB
            // 
            this.cboZJMB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZJMB.DropDownWidth = 300;
            this.cboZJMB.FormattingEnabled = true;
            this.cboZJMB.Location = new System.Drawing.Point(20, 279);
            this.cboZJMB.Name = "cboZJMB";
            this.cboZJMB.Size = new System.Drawing.Size(301, 20);
            this.cboZJMB.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(351, 101);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "信息价";
            // 
            // cboXXJ
            // 
            this.cboXXJ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXXJ.FormattingEnabled = true;
            this.cboXXJ.Location = new System.Drawing.Point(350, 118);
            this.cboXXJ.Name = "cboXXJ";
            this.cboXXJ.Size = new System.Drawing.Size(231, 20);
            this.cboXXJ.TabIndex = 21;
            this.cboXXJ.SelectedIndexChanged += new System.EventHandler(this.cboXXJ_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(351, 178);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 22;
            this.label7.Text = "机械台班";
            // 
            // cbxMachineSet
            // 
            this.cbxMachineSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMachineSet.FormattingEnabled = true;
            this.cbxMachineSet.Location = new System.Drawing.Point(350, 194);
            this.cbxMachineSet.Name = "cbxMachineSet";
            this.cbxMachineSet.Size = new System.Drawing.Size(231, 20);
            this.cbxMachineSet.TabIndex = 23;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(350, 397);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(103, 27);
            this.btnOk.TabIndex = 24;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(478, 397);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(103, 27);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.button2_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 26;
            this.label6.Text = "计费方式：";
            // 
            // txtPayTaxMode
            // 
            this.txtPayTaxMode.Location = new System.Drawing.Point(90, 133);
            this.txtPayTaxMode.Name = "txtPayTaxMode";
            this.txtPayTaxMode.ReadOnly = true;
            this.txtPayTaxMode.Size = new System.Drawing.Size(231, 21);
            this.txtPayTaxMode.TabIndex = 27;
            // 
            // DWGCConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(598, 440);
            this.Controls.Add(this.txtPayTaxMode);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbxMachineSet);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cboXXJ);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboZJMB);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.edtRationType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboRations);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edtMC);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("宋体", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DWGCConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "单位工程配置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtMC;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboRations;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtRationType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboZJMB;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.ComboBox cboXXJ;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cbxMachineSet;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtPayTaxMode;


    }
}
