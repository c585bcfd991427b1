namespace GcZjZbApp.AnalyzeReport.Forms
{
    partial class SetJzpcForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox pcdown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox pcup;
        private System.Windows.Forms.Button btnAutoCheck;
        private System.Windows.Forms.Button button1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.pcdown = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pcup = new System.Windows.Forms.TextBox();
            this.btnAutoCheck = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 21);
            // 
            // pcup
            // 
            this.pcup.Location = new System.Drawing.Point(98, 12);
            this.pcup.Name = "pcup";
            this.pcup.Size = new System.Drawing.Size(150, 21);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 21);
            // 
            // pcdown
            // 
            this.pcdown.Location = new System.Drawing.Point(98, 42);
            this.pcdown.Name = "pcdown";
            this.pcdown.Size = new System.Drawing.Size(150, 21);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(92, 78);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnAutoCheck
            // 
            this.btnAutoCheck.Location = new System.Drawing.Point(173, 78);
            this.btnAutoCheck.Name = "btnAutoCheck";
            this.btnAutoCheck.Size = new System.Drawing.Size(75, 23);
            this.btnAutoCheck.Click += new System.EventHandler(this.btnAutoCheck_Click);
            // 
            // SetJzpcForm
            // 
            this.ClientSize = new System.Drawing.Size(264, 113);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pcup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pcdown);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnAutoCheck);
            this.Name = "SetJzpcForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
