using System.Windows.Forms;

namespace RaldaZa.QD2013.ProjectManager.Forms
{
	/// <summary>
	/// Dialog for a project's properties. The caller fills ProjectInfo, ImageList and ImageKey
	/// before showing it.
	/// </summary>
	public class ProjectAttributeFrm : Form
	{
		private ProjectInfo projectInfo;
		private ImageList imageList;
		private string imageKey;
		/// <summary>
		/// Public field that the caller reads back after the dialog closes.
		/// </summary>
		public string newFileName;

		private System.ComponentModel.IContainer components;
		private PictureBox pictureBox1;
		private TextBox textBox1;
		private Panel panel1;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private TextBox textBox2;
		private TextBox textBox3;
		private TextBox textBox4;
		private Panel panel2;
		private TextBox textBox5;
		private TextBox textBox6;
		private TextBox textBox7;
		private TextBox textBox8;
		private TextBox textBox9;
		private Button button1;
		private Button button2;
		private TextBox textBox10;
		private Label label9;
		
		/// <summary>
		/// Plain get and set; null is stored as it is.
		/// </summary>
		public ProjectInfo ProjectInfo
		{
			get { return projectInfo; } 
			set { projectInfo = value; }
		}
		
		public ImageList ImageList
		{ 
			get { return imageList; } 
			set { imageList = value; }
		}
		
		/// <summary>
		/// Key for an image in ImageList; nothing here checks that the key exists.
		/// </summary>
		public string ImageKey
		{
			get { return imageKey; }
			set { imageKey = value; }
		}
	}
}
