namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    partial class ConfigSearchLocalListDataForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigSearchLocalListDataForm));
            pnlTools = new System.Windows.Forms.Panel();
            panel1 = new System.Windows.Forms.Panel();
            btnAddRef = new System.Windows.Forms.Button();
            btnClearAll = new System.Windows.Forms.Button();
            btnDelete = new System.Windows.Forms.Button();
            btnAdd = new System.Windows.Forms.Button();
            pnlClient = new System.Windows.Forms.Panel();
            label2 = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            dgvData = new System.Windows.Forms.DataGridView();
            colFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colEnable = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            DatabindingSource = new System.Windows.Forms.BindingSource(components);
            btnCancel = new System.Windows.Forms.Button();
            pnlTools.SuspendLayout();
            panel1.SuspendLayout();
            pnlClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(DatabindingSource)).BeginInit();
            SuspendLayout();
            // 
            // pnlTools
            // 
            pnlTools.Controls.Add(panel1);
            pnlTools.Controls.Add(btnDelete);
            pnlTools.Controls.Add(btnAdd);
            pnlTools.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTools.Location = new System.Drawing.Point(0, 0);
            pnlTools.Margin = new System.Windows.Forms.Padding(2);
            pnlTools.Name = "pnlTools";
            pnlTools.Size = new System.Drawing.Size(730, 45);
            pnlTools.TabIndex = 0;
            // 
            // panel1
            // 
            panel1.Controls.Add(btnAddRef);
            panel1.Controls.Add(btnClearAll);
            panel1.Dock = System.Windows.Forms.DockStyle.Right;
            panel1.Location = new System.Drawing.Point(480, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(250, 45);
            panel1.TabIndex = 2;
            // 
            // btnAddRef
            // 
            btnAddRef.Location = new System.Drawing.Point(131, 8);
            btnAddRef.Margin = new System.Windows.Forms.Padding(2);
            btnAddRef.Name = "btnAddRef";
            btnAddRef.Size = new System.Drawing.Size(108, 30);
            btnAddRef.TabIndex = 4;
            btnAddRef.Text = "导入数据价格库";
            btnAddRef.UseVisualStyleBackColor = true;
            btnAddRef.Click += btnAddRef_Click;
            // 
            // btnClearAll
            // 
            btnClearAll.Location = new System.Drawing.Point(9, 8);
            btnClearAll.Margin = new System.Windows.Forms.Padding(2);
            btnClearAll.Name = "btnClearAll";
            btnClearAll.Size = new System.Drawing.Size(108, 30);
            btnClearAll.TabIndex = 3;
            btnClearAll.Text = "清空所有已导入";
            btnClearAll.UseVisualStyleBackColor = true;
            btnClearAll.Click += btnClearAll_Click;
            // 
            // btnDelete
            // 
            btnDelete.Location = new System.Drawing.Point(88, 8);
            btnDelete.Margin = new System.Windows.Forms.Padding(2);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(76, 30);
            btnDelete.TabIndex = 2;
            btnDelete.Text = "移除选中";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnAdd
            // 
            btnAdd.Location = new System.Drawing.Point(7, 8);
            btnAdd.Margin = new System.Windows.Forms.Padding(2);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(76, 30);
            btnAdd.TabIndex = 1;
            btnAdd.Text = "添加数据";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += btnAdd_Click;
            // 
            // pnlClient
            // 
            pnlClient.BackColor = System.Drawing.SystemColors.Control;
            pnlClient.Controls.Add(label2);
            pnlClient.Controls.Add(btnOK);
            pnlClient.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlClient.Location = new System.Drawing.Point(0, 505);
            pnlClient.Margin = new System.Windows.Forms.Padding(2);
            pnlClient.Name = "pnlClient";
            pnlClient.Size = new System.Drawing.Size(730, 30);
            pnlClient.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.Color.Red;
            label2.Location = new System.Drawing.Point(17, 5);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(307, 17);
            label2.TabIndex = 1;
            label2.Text = "关闭窗体后，重新进入查询界面才会生效";
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.Location = new System.Drawing.Point(539, 3);
            btnOK.Margin = new System.Windows.Forms.Padding(2);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(83, 21);
            btnOK.TabIndex = 0;
            btnOK.Text = "确定";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // dgvData
            // 
            dgvData.AllowUserToAddRows = false;
            dgvData.AllowUserToDeleteRows = false;
            dgvData.AutoGenerateColumns = false;
            dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgvData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgvData.ColumnHeadersHeight = 24;
            dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colFileName, colEnable });
            dgvData.DataSource = DatabindingSource;
            dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvData.Location = new System.Drawing.Point(0, 45);
            dgvData.Margin = new System.Windows.Forms.Padding(2);
            dgvData.Name = "dgvData";
            dgvData.RowTemplate.Height = 23;
            dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
            dgvData.Size = new System.Drawing.Size(730, 460);
            dgvData.TabIndex = 0;
            dgvData.RowPostPaint += dgvData_RowPostPaint;
            // 
            // colFileName
            // 
            colFileName.DataPropertyName = "SrcFileName";
            colFileName.FillWeight = 200F;
            colFileName.HeaderText = "名称";
            colFileName.Name = "colFileName";
            colFileName.ReadOnly = true;
            // 
            // colEnable
            // 
            colEnable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            colEnable.DataPropertyName = "Enable";
            colEnable.FillWeight = 200F;
            colEnable.HeaderText = "使用";
            colEnable.Name = "colEnable";
            // 
            // DatabindingSource
            // 
            DatabindingSource.DataSource = typeof(RaldaZa.QD2013.QDBusiness.工程历史数据查询.GcDataSearchItem);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(623, 538);
            btnCancel.Margin = new System.Windows.Forms.Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(83, 24);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // ConfigSearchLocalListDataForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(730, 535);
            Controls.Add(dgvData);
            Controls.Add(pnlClient);
            Controls.Add(pnlTools);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2);
            Name = "ConfigSearchLocalListDataForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "历史工程数据管理";
            pnlTools.ResumeLayout(false);
            panel1.ResumeLayout(false);
            pnlClient.ResumeLayout(false);
            pnlClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(DatabindingSource)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTools;
        private System.Windows.Forms.Panel pnlClient;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView dgvData;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.BindingSource DatabindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnable;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Button btnAddRef;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
    }
}
