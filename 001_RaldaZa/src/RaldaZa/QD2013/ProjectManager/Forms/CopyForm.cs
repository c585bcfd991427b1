/*
 * Dialog that copies a project file into its own folder under a new name. The constructor proposes
 * the old name plus " - 副本", OK checks the name and copies the file, and after an OK result the
 * caller reads NewFilePath and DirId.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.ProjectManager.Forms
{
    /// <summary>
    /// 快速复制工程: copies a project file beside it under the name typed (the name with " - 副本"
    /// offered); OK leaves the copy's path in NewFilePath.
    /// </summary>
    public class CopyForm : Form
    {
        private readonly string _sourcePath;
        private Label lblName;
        private TextBox txtName;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>The folder (its id in the folder database) the copy is filed in.</summary>
        public int DirId { get; private set; }

        public string NewFilePath { get; private set; }

        public CopyForm(string path, int dirId)
        {
            _sourcePath = path;
            DirId = dirId;
            InitializeComponent();
            txtName.Text = Path.GetFileNameWithoutExtension(path) + " - 副本";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            // Rejects an empty name or one containing a character not allowed in file names; the
            // dialog stays open for another try.
            if (name == "" || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(this, "请输入有效的工程名称！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The copy keeps the source folder and extension: for "D:\p\a.qd" and the name "b" the
            // target is "D:\p\b.qd".
            string target = Path.Combine(Path.GetDirectoryName(_sourcePath), name + Path.GetExtension(_sourcePath));
            // An existing target is refused here, because File.Copy without overwrite would throw
            // on it.
            if (File.Exists(target))
            {
                MessageBox.Show(this, "该名称的工程已存在！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            File.Copy(_sourcePath, target);
            // NewFilePath is set before DialogResult, so it is already filled when the modal
            // dialog closes with OK; Cancel closes without copying.
            NewFilePath = target;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblName = new Label { Text = "新工程名称：", Location = new System.Drawing.Point(12, 18), AutoSize = true };
            txtName = new TextBox { Name = "txtName", Location = new System.Drawing.Point(100, 14), Width = 260 };
            btnOk = new Button { Name = "btnOk", Text = "确定", Location = new System.Drawing.Point(204, 50) };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new System.Drawing.Point(285, 50), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { lblName, txtName, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(375, 85);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "复制工程";
        }
    }
}
