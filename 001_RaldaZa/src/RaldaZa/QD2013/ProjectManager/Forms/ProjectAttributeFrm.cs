/*
 * A modal dialog for a project's name, code, remark and company, shown beside a read-only creation
 * time. The constructor builds a ProjectInfo from a DataRow and Load copies it into the text
 * boxes. The OK click writes the editable boxes back into that same object and closes with Yes, so
 * the caller reads ProjectInfo afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace RaldaZa.QD2013.ProjectManager.Forms
{
	public class ProjectAttributeFrm : Form
	{
		private ProjectInfo projectInfo;
		private ImageList imageList;
		private string imageKey;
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
		/// The properties of the folder database's row: its entry (Tag), else its name, code and
		/// remark; 确定 closes with Yes and the edited entry in ProjectInfo.
		/// </summary>
		public ProjectAttributeFrm(DataRow row)
		{
			InitializeComponent();
			// A null cell comes back as DBNull, whose ToString is an empty string; a missing
			// column throws ArgumentException.
			projectInfo = new ProjectInfo(row["Name"].ToString(), row["Code"].ToString(), row["Remark"].ToString(), row["CreateTime"].ToString(), "", "", "", 0);
			// Runs when the form is first shown, so a ProjectInfo assigned through the property
			// after construction replaces the row's values on screen.
			Load += (s, e) =>
			{
				ProjectInfo info = projectInfo ?? new ProjectInfo();
				textBox1.Text = info.Name;
				textBox2.Text = info.Code;
				textBox3.Text = info.Remark;
				textBox4.Text = info.CreateTime;
				textBox5.Text = info.Company;
			};
		}

		private void button1_Click(object sender, EventArgs e)
		{
			projectInfo = projectInfo ?? new ProjectInfo();
			projectInfo.Name = textBox1.Text;
			projectInfo.Code = textBox2.Text;
			projectInfo.Remark = textBox3.Text;
			projectInfo.Company = textBox5.Text;
			// On a modal form this closes the dialog, and the caller must test for Yes, not OK.
			// CreateTime is not copied back because textBox4 is read-only.
			DialogResult = DialogResult.Yes;
		}

		private void InitializeComponent()
		{
			Label[] labels = { label1 = new Label(), label2 = new Label(), label3 = new Label(), label4 = new Label(), label5 = new Label() };
			TextBox[] boxes = { textBox1 = new TextBox(), textBox2 = new TextBox(), textBox3 = new TextBox(), textBox4 = new TextBox(), textBox5 = new TextBox() };
			string[] names = { "名称：", "编码：", "备注：", "创建时间：", "建设单位：" };
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i].Text = names[i];
				labels[i].AutoSize = true;
				labels[i].Location = new System.Drawing.Point(12, 16 + i * 30);
				boxes[i].Name = "textBox" + (i + 1);
				boxes[i].Location = new System.Drawing.Point(90, 12 + i * 30);
				boxes[i].Width = 260;
				Controls.Add(labels[i]);
				Controls.Add(boxes[i]);
			}
			textBox4.ReadOnly = true;
			button1 = new Button { Name = "button1", Text = "确定", Location = new System.Drawing.Point(194, 165) };
			button2 = new Button { Name = "button2", Text = "取消", Location = new System.Drawing.Point(275, 165), DialogResult = DialogResult.Cancel };
			button1.Click += button1_Click;
			Controls.Add(button1);
			Controls.Add(button2);
			AcceptButton = button1;
			CancelButton = button2;
			ClientSize = new System.Drawing.Size(365, 200);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "属性";
		}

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
		
		public string ImageKey
		{
			get { return imageKey; }
			set { imageKey = value; }
		}
	}
}
