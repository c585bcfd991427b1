namespace RaldaZa.QD2013.QdViewShare.Common
{
    partial class ExcelMaterialData工程量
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lbMaterials = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbDifferentValue = new System.Windows.Forms.CheckBox();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.rbMached = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbMaterials
            // 
            this.lbMaterials.DisplayMember = "数据";
            this.lbMaterials.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbMaterials.FormattingEnabled = true;
            this.lbMaterials.ItemHeight = 12;
            this.lbMaterials.Location = new System.Drawing.Point(0, 0);
            this.lbMaterials.Name = "lbMaterials";
            this.lbMaterials.Size = new System.Drawing.Size(363, 388);
            this.lbMaterials.TabIndex = 15;
            this.lbMaterials.DoubleClick += new System.EventHandler(this.lbMaterials_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbDifferentValue);
            this.panel1.Controls.Add(this.rbAll);
            this.panel1.Controls.Add(this.rbMached);
            this.panel1.Location = new System.Drawing.Point(0, 383);
            this.panel1.Margin = new System.Windows.Forms.Padding(1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(363, 27);
            this.panel1.TabIndex = 16;
            // 
            // cbDifferentValue
            // 
            this.cbDifferentValue.AutoSize = true;
            this.cbDifferentValue.Location = new System.Drawing.Point(218, 6);
            this.cbDifferentValue.Margin = new System.Windows.Forms.Padding(1);
            this.cbDifferentValue.Name = "cbDifferentValue";
            this.cbDifferentValue.Size = new System.Drawing.Size(120, 16);
            this.cbDifferentValue.TabIndex = 2;
            this.cbDifferentValue.Text = "显示有差异的Excel";
            this.cbDifferentValue.UseVisualStyleBackColor = true;
            this.cbDifferentValue.Visible = false;
            this.cbDifferentValue.CheckedChanged += new System.EventHandler(this.RebindData_Event);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(106, 6);
            this.rbAll.Margin = new System.Windows.Forms.Padding(1);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(71, 16);
            this.rbAll.TabIndex = 1;
            this.rbAll.Text = "显示全部";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.RebindData_Event);
            // 
            // rbMached
            // 
            this.rbMached.AutoSize = true;
            this.rbMached.Checked = true;
            this.rbMached.Location = new System.Drawing.Point(5, 6);
            this.rbMached.Margin = new System.Windows.Forms.Padding(1);
            this.rbMached.Name = "rbMached";
            this.rbMached.Size = new System.Drawing.Size(95, 16);
            this.rbMached.TabIndex = 1;
            this.rbMached.TabStop = true;
            this.rbMached.Text = "显示关联数据";
            this.rbMached.UseVisualStyleBackColor = true;
            this.rbMached.CheckedChanged += new System.EventHandler(this.RebindData_Event);
            // 
            // ExcelMaterialData工程量
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbMaterials);
            this.Name = "ExcelMaterialData工程量";
            this.Size = new System.Drawing.Size(363, 412);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox lbMaterials;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbMached;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.CheckBox cbDifferentValue;
    }
}
