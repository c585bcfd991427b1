namespace RaldaZa.QD2013.基础单价
{
    partial class XmTaskPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmTaskPanel));
            this.lvTasks = new BrightIdeasSoftware.ObjectListView();
            this.olvColumnProblem = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnAction = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.btnRefesh = new System.Windows.Forms.Button();
            this.olvColumnGruop = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            ((System.ComponentModel.ISupportInitialize)(this.lvTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // lvTasks
            // 
            this.lvTasks.Columns.AddRange(new BrightIdeasSoftware.OLVColumn[] {
            this.olvColumnGruop,
            this.olvColumnProblem,
            this.olvColumnAction});
            this.lvTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTasks.Location = new System.Drawing.Point(0, 29);
            this.lvTasks.Name = "lvTasks";
            this.lvTasks.ShowGroups = false;
            this.lvTasks.Size = new System.Drawing.Size(423, 350);
            this.lvTasks.TabIndex = 0;
            this.lvTasks.View = System.Windows.Forms.View.Details;
            // 
            // olvColumnProblem
            // 
            this.olvColumnProblem.IsEditable = false;
            this.olvColumnProblem.Text = "项目任务";
            this.olvColumnProblem.Width = 100;
            // 
            // olvColumnAction
            // 
            this.olvColumnAction.IsEditable = false;
            this.olvColumnAction.Text = "执行";
            this.olvColumnAction.Width = 29;
            // 
            // btnRefesh
            // 
            this.btnRefesh.Location = new System.Drawing.Point(7, 3);
            this.btnRefesh.Name = "btnRefesh";
            this.btnRefesh.Size = new System.Drawing.Size(51, 23);
            this.btnRefesh.TabIndex = 1;
            this.btnRefesh.Text = "刷新";
            this.btnRefesh.UseVisualStyleBackColor = true;
            this.btnRefesh.Click += new System.EventHandler(this.btnRefesh_Click);
            // 
            // olvColumnGruop
            // 
            this.olvColumnGruop.DisplayIndex = 2;
            this.olvColumnGruop.IsEditable = false;
            this.olvColumnGruop.Text = "组/套";
            // 
            // XmTaskPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvTasks);
            this.Controls.Add(this.btnRefesh);
            this.Name = "XmTaskPanel";
            this.Size = new System.Drawing.Size(423, 379);
            ((System.ComponentModel.ISupportInitialize)(this.lvTasks)).EndInit();
            this.ResumeLayout(false);

        }

        private BrightIdeasSoftware.ObjectListView lvTasks;
        private BrightIdeasSoftware.OLVColumn olvColumnProblem;
        private BrightIdeasSoftware.OLVColumn olvColumnAction;
        private System.Windows.Forms.Button btnRefesh;
        private BrightIdeasSoftware.OLVColumn olvColumnGruop;
    }
}
