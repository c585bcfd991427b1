namespace RaldaZa.QD2013.QdViewShare.Excel导入
{
    partial class ImportOptionForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnMatch = new System.Windows.Forms.Button();
            this.btnMisMatch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbStartCatalog = new System.Windows.Forms.TextBox();
            this.tvGcCatalogs = new System.Windows.Forms.TreeView();
            this.imgList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "开始导入位置";
            // 
            // tbStartCatalog
            // 
            this.tbStartCatalog.Location = new System.Drawing.Point(100, 12);
            this.tbStartCatalog.Name = "tbStartCatalog";
            this.tbStartCatalog.ReadOnly = true;
            this.tbStartCatalog.Size = new System.Drawing.Size(272, 21);
            this.tbStartCatalog.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tvGcCatalogs);
            this.groupBox1.Location = new System.Drawing.Point(12, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 340);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "计价文档";
            // 
            // tvGcCatalogs
            // 
            this.tvGcCatalogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGcCatalogs.HideSelection = false;
            this.tvGcCatalogs.ImageList = this.imgList1;
            this.tvGcCatalogs.Name = "tvGcCatalogs";
            this.tvGcCatalogs.TabIndex = 0;
            this.tvGcCatalogs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvGcCatalogs_AfterSelect);
            // 
            // imgList1
            // 
            this.imgList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnMatch
            // 
            this.btnMatch.Location = new System.Drawing.Point(216, 392);
            this.btnMatch.Name = "btnMatch";
            this.btnMatch.Size = new System.Drawing.Size(75, 23);
            this.btnMatch.TabIndex = 3;
            this.btnMatch.Text = "关联";
            this.btnMatch.UseVisualStyleBackColor = true;
            this.btnMatch.Click += new System.EventHandler(this.btnMatch_Click);
            // 
            // btnMisMatch
            // 
            this.btnMisMatch.Location = new System.Drawing.Point(297, 392);
            this.btnMisMatch.Name = "btnMisMatch";
            this.btnMisMatch.Size = new System.Drawing.Size(75, 23);
            this.btnMisMatch.TabIndex = 4;
            this.btnMisMatch.Text = "不关联";
            this.btnMisMatch.UseVisualStyleBackColor = true;
            this.btnMisMatch.Click += new System.EventHandler(this.btnMisMatch_Click);
            // 
            // ImportOptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 427);
            this.Controls.Add(this.btnMisMatch);
            this.Controls.Add(this.btnMatch);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tbStartCatalog);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportOptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入选项";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnMatch;
        private System.Windows.Forms.Button btnMisMatch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox tbStartCatalog;
        private System.Windows.Forms.TreeView tvGcCatalogs;
        public System.Windows.Forms.ImageList imgList1;
    }
}
