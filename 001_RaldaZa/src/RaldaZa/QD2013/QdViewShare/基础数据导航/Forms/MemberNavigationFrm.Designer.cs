namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    partial class MemberNavigationFrm
    {
        private System.Windows.Forms.TreeView tvClass;

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvClass = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLogin = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvMenu = new System.Windows.Forms.DataGridView();
            this.colMenuXh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMenuName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dgvMenu);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.tvClass);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Height = 24;
            this.panel2.Name = "panel2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 6);
            this.label1.Name = "label1";
            this.label1.Text = "会员数据";
            // 
            // dgvMenu
            // 
            this.dgvMenu.AllowUserToAddRows = false;
            this.dgvMenu.AllowUserToDeleteRows = false;
            this.dgvMenu.ReadOnly = true;
            this.dgvMenu.RowHeadersVisible = false;
            this.dgvMenu.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMenu.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colMenuXh, this.colMenuName });
            this.dgvMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMenu.Name = "dgvMenu";
            this.dgvMenu.SelectionChanged += new System.EventHandler(this.dgvMenu_SelectionChanged);
            // 
            // colMenuXh
            // 
            this.colMenuXh.DataPropertyName = "Code";
            this.colMenuXh.HeaderText = "序号";
            this.colMenuXh.Name = "colMenuXh";
            this.colMenuXh.Width = 50;
            // 
            // colMenuName
            // 
            this.colMenuName.DataPropertyName = "Name";
            this.colMenuName.HeaderText = "名称";
            this.colMenuName.Name = "colMenuName";
            // 
            // tvClass
            // 
            this.tvClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvClass.HideSelection = false;
            this.tvClass.Name = "tvClass";
            this.tvClass.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvClass_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnLogin);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Height = 30;
            this.panel1.Name = "panel1";
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(4, 4);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(75, 23);
            this.btnLogin.Text = "打开";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // MemberNavigationFrm
            // 
            this.ClientSize = new System.Drawing.Size(300, 480);
            this.Controls.Add(this.splitContainer1);
            this.Name = "MemberNavigationFrm";
            this.Resize += new System.EventHandler(this.MemberNavigationFrm_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMenu)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
