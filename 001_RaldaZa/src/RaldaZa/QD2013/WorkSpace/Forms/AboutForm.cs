/*
 * Shows a fixed, slightly transparent tool window with one image and a 关闭 button. It has no
 * control box, so when shown modally that button's DialogResult.OK is what closes it. The paint
 * handler writes _details in black at (20, 20) over the image.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
	public partial class AboutForm : System.Windows.Forms.Form
	{
		string _details;
		private System.Windows.Forms.Button btnOk;
		/// <summary>
		/// Larger than the 707x604 client area, so the image is cut off at right and bottom; btnOk,
		/// added to Controls first, stays in front of it.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBoxBack;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.btnOk = new System.Windows.Forms.Button();
			this.pictureBoxBack = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBack)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(317, 574);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "关闭";
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			// 
			// pictureBoxBack
			// 
			this.pictureBoxBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBoxBack.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBack.Image")));
			this.pictureBoxBack.Location = new System.Drawing.Point(0, 3);
			this.pictureBoxBack.Name = "pictureBoxBack";
			this.pictureBoxBack.Size = new System.Drawing.Size(1107, 661);
			this.pictureBoxBack.TabIndex = 1;
			this.pictureBoxBack.TabStop = false;
			this.pictureBoxBack.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxBack_Paint);
			// 
			// AboutForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(707, 604);
			this.ControlBox = false;
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.pictureBoxBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.Opacity = 0.9D;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxBack)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Writes the details, when there are any, over the background picture.
		/// </summary>
		private void pictureBoxBack_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (!string.IsNullOrEmpty(_details))
				e.Graphics.DrawString(_details, this.Font, System.Drawing.Brushes.Black, 20, 20);
		}
	}
}
