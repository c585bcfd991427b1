/*
 * A small fixed dialog with one date picker and a confirm button: clicking the button copies the
 * picker's value into the public qtsj field and closes the form, so callers read qtsj once the
 * dialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.计价依据
{
    public class OthertimeForm : Form
    {
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime qtsj;
        public OthertimeForm()
        {
            InitializeComponent();
        }
        private void button1_Click(object sender, EventArgs e)
        {
           // Closing the form any other way skips this assignment, so qtsj keeps its earlier value
           // (default(DateTime) if it was never set).
           qtsj= dtqttime.Value;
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

        private IContainer components;
        private DateTimePicker dtqttime;
        private Button button1;

        private void InitializeComponent()
        {
            this.dtqttime = new DateTimePicker();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // dtqttime
            // 
            this.dtqttime.Location = new Point(12, 12);
            this.dtqttime.Name = "dtqttime";
            this.dtqttime.Size = new Size(200, 21);
            this.dtqttime.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new Point(137, 45);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // OthertimeForm
            // 
            this.ClientSize = new Size(224, 80);
            this.Controls.Add(this.dtqttime);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OthertimeForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "其他时间";
            this.ResumeLayout(false);
        }
    }
}
