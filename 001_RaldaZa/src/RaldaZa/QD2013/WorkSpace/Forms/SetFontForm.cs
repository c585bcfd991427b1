/*
 * Modal picker for one of three size words; after OK the caller reads SelectedSize. The OK button,
 * Enter and a double-click on the list each close it with DialogResult.OK.
 */
using System.Windows.Forms;



namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class SetFontForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// The sizes offered (小, 中, 大, as AppWorkspace.SetFontSize takes them), the one given chosen.
        /// </summary>
        public SetFontForm(string current = "中")
        {
            InitializeComponent();
            listBox1.Items.AddRange(new object[] { "小", "中", "大" });
            // An unknown current value falls back to 中, e.g. 特大 shows 中 selected.
            listBox1.SelectedItem = listBox1.Items.Contains(current) ? current : "中";
        }

        /// <summary>
        /// The size chosen.
        /// </summary>
        public string SelectedSize
        {
            // Null when nothing is selected.
            get { return listBox1.SelectedItem as string; }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listBox1 = new ListBox { Name = "listBox1", Dock = DockStyle.Top, Height = 80 };
            this.button1 = new Button { Name = "button1", Text = "确定", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(30, 90) };
            this.button2 = new Button { Name = "button2", Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(120, 90) };
            this.listBox1.DoubleClick += (sender, e) => { this.DialogResult = DialogResult.OK; };
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(230, 125);
            this.Name = "SetFontForm";
            this.Text = "设置字体";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
