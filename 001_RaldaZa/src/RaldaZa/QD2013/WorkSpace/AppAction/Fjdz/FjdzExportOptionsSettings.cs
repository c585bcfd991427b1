/*
 * Modal dialog for an export's target file and overwrite choice. Assigning Paras fills the path
 * box and the check box from an ExportParas, and Browse replaces the path. OK checks the path,
 * writes it and the flag back into that same Paras, and closes the dialog.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// The options of an exchange-file export: where the file goes (SavePath) and whether a file
    /// there is replaced. OK keeps them in Paras and sets Saved.
    /// </summary>
    public class FjdzExportOptionsSettings : Form
    {
        private Label lblSavePath;
        private TextBox txtSavePath;
        private Button btnBrowse;
        private CheckBox chkOverride;
        private Button btnOK;
        private Button btnCancel;
        private ExportParas paras;

        public FjdzExportOptionsSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True once the options were taken with OK.
        /// </summary>
        public bool Saved { get; private set; }

        public ExportParas Paras
        {
            get { return paras; }
            set
            {
                paras = value;
                string path = paras == null ? null : paras.SavePath;
                // With no saved path, a default is made beside the source file, named after it
                // with an .xml ending: FileName "D:\jobs\a.qd" gives "D:\jobs\a.xml", and with no
                // FileName it is 工程.xml in My Documents.
                if (string.IsNullOrEmpty(path) && paras != null)
                {
                    string name = string.IsNullOrEmpty(paras.FileName) ? "工程" : Path.GetFileNameWithoutExtension(paras.FileName);
                    string folder = string.IsNullOrEmpty(paras.FileName) ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : Path.GetDirectoryName(paras.FileName);
                    path = Path.Combine(folder ?? "", name + ".xml");
                }
                txtSavePath.Text = path ?? "";
                // This replaces the check box's initial ticked state, so a null Paras leaves it
                // unticked.
                chkOverride.Checked = paras != null && paras.IsOverride;
            }
        }

        private void InitializeComponent()
        {
            lblSavePath = new Label { Text = "导出文件：", Left = 12, Top = 18, Width = 70 };
            txtSavePath = new TextBox { Name = "txtSavePath", Left = 85, Top = 14, Width = 300 };
            btnBrowse = new Button { Name = "btnBrowse", Text = "...", Left = 390, Top = 13, Width = 30 };
            chkOverride = new CheckBox { Name = "chkOverride", Text = "覆盖已有文件", Left = 85, Top = 44, Width = 200, Checked = true };
            btnOK = new Button { Name = "btnOK", Text = "确定", Left = 250, Top = 76, Width = 80 };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Left = 340, Top = 76, Width = 80, DialogResult = DialogResult.Cancel };
            btnBrowse.Click += btnBrowse_Click;
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { lblSavePath, txtSavePath, btnBrowse, chkOverride, btnOK, btnCancel });
            Text = "导出选项";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(435, 112);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "造价数据交换文件(*.xml)|*.xml", FileName = txtSavePath.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtSavePath.Text = dialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string path = txtSavePath.Text.Trim();
            if (path.Length == 0)
            {
                MessageBox.Show("请选择导出文件！");
                return;
            }
            // An existing file is refused only while overwriting is unticked; an empty path was
            // already refused above.
            if (File.Exists(path) && !chkOverride.Checked)
            {
                MessageBox.Show("文件已存在：" + path);
                return;
            }
            // Paras must have been set before OK is pressed, as the results are written into it.
            paras.SavePath = path;
            paras.IsOverride = chkOverride.Checked;
            Saved = true;
            DialogResult = DialogResult.OK;
        }
    }
}
