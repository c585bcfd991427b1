namespace RaldaZa.QdParametric
{
    partial class QdParamControl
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
            this.rationGuideControl1 = new RaldaZa.QdParametric.RationGuideControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnBatch = new System.Windows.Forms.Button();
            this.cbUseRecommendGclXs = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnApply = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbUseXmtzHs = new System.Windows.Forms.CheckBox();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.cbAutoNext = new System.Windows.Forms.CheckBox();
            this.cbSkipExisting = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rationGuideControl1
            // 
            this.rationGuideControl1.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.rationGuideControl1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.rationGuideControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(249)))));
            this.rationGuideControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rationGuideControl1.Location = new System.Drawing.Point(0, 0);
            this.rationGuideControl1.Name = "rationGuideControl1";
            this.rationGuideControl1.Size = new System.Drawing.Size(240, 449);
            this.rationGuideControl1.TabIndex = 1;
            this.rationGuideControl1.SelectedRationChanged += new RaldaZa.QdParametric.SelectedRationChangedEventHandler(this.RationGuideControl1_SelectedRationChanged);
            this.rationGuideControl1.RationUsed += new RaldaZa.QdParametric.RationUsedEventHandler(this.RationGuideControl1_RationUsed);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::RaldaZa.Properties.Resources.菱形;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(240, 10);
            this.panel2.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.cbUseRecommendGclXs);
            this.panel1.Controls.Add(this.flowLayoutPanel2);
            this.panel1.Controls.Add(this.cbSkipExisting);
            this.panel1.Controls.Add(this.cbUseXmtzHs);
            this.panel1.Controls.Add(this.cbAutoNext);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 377);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8, 5, 8, 5);
            this.panel1.Size = new System.Drawing.Size(240, 200);
            this.panel1.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::RaldaZa.Properties.Resources.菱形;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(8, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(224, 10);
            this.panel3.TabIndex = 13;
            // 
            // btnBatch
            // 
            this.btnBatch.BackColor = System.Drawing.Color.Transparent;
            this.btnBatch.BackgroundImage = global::RaldaZa.Properties.Resources.灰按钮;
            this.btnBatch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBatch.FlatAppearance.BorderSize = 0;
            this.btnBatch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBatch.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnBatch.Location = new System.Drawing.Point(129, 98);
            this.btnBatch.Name = "btnBatch";
            this.btnBatch.Size = new System.Drawing.Size(100, 30);
            this.btnBatch.TabIndex = 20;
            this.btnBatch.Tag = "只有当前为非换算定额工程量有效时，该第五位的批量替换功能才可用";
            this.btnBatch.Text = "批量";
            this.btnBatch.UseVisualStyleBackColor = false;
            this.btnBatch.Click += new System.EventHandler(this.btnBatch_Click);
            // 
            // cbUseRecommendGclXs
            // 
            this.cbUseRecommendGclXs.AutoSize = true;
            this.cbUseRecommendGclXs.Checked = true;
            this.cbUseRecommendGclXs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseRecommendGclXs.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbUseRecommendGclXs.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbUseRecommendGclXs.Location = new System.Drawing.Point(8, 15);
            this.cbUseRecommendGclXs.Name = "cbUseRecommendGclXs";
            this.cbUseRecommendGclXs.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.cbUseRecommendGclXs.Size = new System.Drawing.Size(168, 20);
            this.cbUseRecommendGclXs.TabIndex = 7;
            this.cbUseRecommendGclXs.Text = "启用推荐定额工程量";
            this.cbUseRecommendGclXs.UseVisualStyleBackColor = true;
            this.cbUseRecommendGclXs.CheckedChanged += new System.EventHandler(this.cbUseRecommendGclXs_CheckedChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnApply);
            this.flowLayoutPanel2.Controls.Add(this.btnBatch);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(13, 55);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(232, 72);
            this.flowLayoutPanel2.TabIndex = 17;
            // 
            // btnApply
            // 
            this.btnApply.BackColor = System.Drawing.Color.Transparent;
            this.btnApply.BackgroundImage = global::RaldaZa.Properties.Resources.灰按钮;
            this.btnApply.ForeColor = System.Drawing.Color.Blue;
            this.btnApply.Location = new System.Drawing.Point(23, 3);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(100, 30);
            this.btnApply.TabIndex = 16;
            this.btnApply.Text = "应用";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnPrev);
            this.flowLayoutPanel1.Controls.Add(this.btnNext);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(8, 50);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(224, 35);
            this.flowLayoutPanel1.TabIndex = 14;
            // 
            // cbUseXmtzHs
            // 
            this.cbUseXmtzHs.AutoSize = true;
            this.cbUseXmtzHs.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbUseXmtzHs.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbUseXmtzHs.Location = new System.Drawing.Point(8, 35);
            this.cbUseXmtzHs.Name = "cbUseXmtzHs";
            this.cbUseXmtzHs.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.cbUseXmtzHs.Size = new System.Drawing.Size(168, 20);
            this.cbUseXmtzHs.TabIndex = 9;
            this.cbUseXmtzHs.Text = "自动计算换算系数";
            this.cbUseXmtzHs.UseVisualStyleBackColor = true;
            this.cbUseXmtzHs.CheckedChanged += new System.EventHandler(this.cbUseXmtzHs_CheckedChanged);
            // 
            // btnPrev
            // 
            this.btnPrev.BackColor = System.Drawing.Color.Transparent;
            this.btnPrev.BackgroundImage = global::RaldaZa.Properties.Resources.灰按钮;
            this.btnPrev.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrev.FlatAppearance.BorderSize = 0;
            this.btnPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrev.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrev.ForeColor = System.Drawing.Color.Blue;
            this.btnPrev.Location = new System.Drawing.Point(0, 0);
            this.btnPrev.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(112, 35);
            this.btnPrev.TabIndex = 19;
            this.btnPrev.Text = "上一个";
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.BackgroundImage = global::RaldaZa.Properties.Resources.灰按钮;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.ForeColor = System.Drawing.Color.Blue;
            this.btnNext.Location = new System.Drawing.Point(113, 0);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(112, 35);
            this.btnNext.TabIndex = 21;
            this.btnNext.Text = "下一个";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // cbAutoNext
            // 
            this.cbAutoNext.AutoSize = true;
            this.cbAutoNext.Checked = true;
            this.cbAutoNext.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAutoNext.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cbAutoNext.ForeColor = System.Drawing.Color.Blue;
            this.cbAutoNext.Location = new System.Drawing.Point(8, 92);
            this.cbAutoNext.Name = "cbAutoNext";
            this.cbAutoNext.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.cbAutoNext.Size = new System.Drawing.Size(96, 16);
            this.cbAutoNext.TabIndex = 13;
            this.cbAutoNext.Text = "自动移动";
            this.cbAutoNext.UseVisualStyleBackColor = true;
            // 
            // cbSkipExisting
            // 
            this.cbSkipExisting.AutoSize = true;
            this.cbSkipExisting.Checked = true;
            this.cbSkipExisting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSkipExisting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cbSkipExisting.ForeColor = System.Drawing.Color.Blue;
            this.cbSkipExisting.Location = new System.Drawing.Point(8, 108);
            this.cbSkipExisting.Name = "cbSkipExisting";
            this.cbSkipExisting.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.cbSkipExisting.Size = new System.Drawing.Size(223, 16);
            this.cbSkipExisting.TabIndex = 15;
            this.cbSkipExisting.Text = "批量处理时跳过已配置子目";
            this.cbSkipExisting.UseVisualStyleBackColor = true;
            // 
            // QdParamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(249)))));
            this.BackgroundImage = global::RaldaZa.Properties.Resources.菱形;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.rationGuideControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Name = "QdParamControl";
            this.Size = new System.Drawing.Size(240, 577);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private RaldaZa.QdParametric.RationGuideControl rationGuideControl1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox cbUseRecommendGclXs;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox cbUseXmtzHs;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.CheckBox cbAutoNext;
        private System.Windows.Forms.CheckBox cbSkipExisting;
        private System.Windows.Forms.Button btnBatch;
    }
}
