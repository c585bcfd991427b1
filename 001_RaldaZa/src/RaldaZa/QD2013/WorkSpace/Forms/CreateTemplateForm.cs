/*
 * A modal dialog that asks for a template name and writes the active document under that name in
 * the user template folder. On success it records the file in TemplatePath and closes with OK; on
 * a bad name or a failed save it shows a message and stays open.
 */
using RaldaZa.QD2013.Model;
using System;
using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 另存为模板: saves the project, under the name the user gives, among the user's own templates
    /// (DocumentWorkspace.UserTemplateFolder); the project keeps its own file.
    /// </summary>
    public class CreateTemplateForm : Form
    {
        private readonly IDocumentWorkspace _workspace;

        private Label lblName;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        public CreateTemplateForm(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
            InitializeComponent();
            // Without a workspace or a document, the name box starts empty.
            if (workspace != null && workspace.Document != null)
                txtName.Text = workspace.Document.DefaultName;
        }

        /// <summary>
        /// The file the template was written to (null until saved).
        /// </summary>
        public string TemplatePath { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            // The name is trimmed first, so "  " counts as empty. A name with a character from
            // GetInvalidFileNameChars is rejected before any folder is created.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("请输入有效的模板名称。", "提示");
                return;
            }
            Document document = _workspace.Document;
            Directory.CreateDirectory(DocumentWorkspace.UserTemplateFolder);
            string path = Path.Combine(DocumentWorkspace.UserTemplateFolder, name + FileExtension.Document_Ex);
            // The file name is read before SaveTo and written back right after it, whether or not
            // the save succeeded.
            string fileName = document.FileName;
            bool saved = document.SaveTo(path);
            document.FileName = fileName;
            if (!saved)
            {
                MessageBox.Show("模板保存失败。", "提示");
                return;
            }
            TemplatePath = path;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 17);
            this.lblName.Name = "lblName";
            this.lblName.Text = "模板名称";
            this.txtName.Location = new System.Drawing.Point(80, 14);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(230, 21);
            this.btnOK.Location = new System.Drawing.Point(154, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 83);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateTemplateForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "另存为模板";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
