/*
 * Gathers a batch export's settings in a modal dialog: an output folder, a version text and a
 * ticked list of reports. The folder box starts from the shared workspace parameters' report root.
 * On OK, a non-blank trimmed path is written back there, and the caller then reads the properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class BatchExportReportFrm : Form
    {
        /// <summary>
        /// Kept equal to the text box by its TextChanged handler; setting Outputpath changes only
        /// this field, not the box.
        /// </summary>
        private string outputPath;
        private IContainer components;
        private Label label1;
        private TextBox tbOutputPath;
        private Button btnBrowser;
        private Button btnOk;
        private Button btnCancel;

        public string Outputpath
        {
            get => outputPath;
            set => outputPath = value;
        }

        private CheckedListBox lstReports;
        private Label label2;
        private TextBox tbVrn;
        private Dictionary<string, bool> reportItemsDict = new Dictionary<string, bool>();

        public BatchExportReportFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The reports (paths) listed, each with whether it is ticked; the list shows them in this
        /// order, and the ticks are read back from it.
        /// </summary>
        public Dictionary<string, bool> ReportItemsDict
        {
            get
            {
                for (int i = 0; i < lstReports.Items.Count; i++)
                    reportItemsDict[(string)lstReports.Items[i]] = lstReports.GetItemChecked(i);
                return reportItemsDict;
            }
            set
            {
                // A null becomes an empty dictionary; otherwise the caller's own dictionary is
                // kept, so the getter later writes ticks into that same object.
                reportItemsDict = value ?? new Dictionary<string, bool>();
                lstReports.Items.Clear();
                foreach (var item in reportItemsDict)
                    lstReports.Items.Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// The output's version (版本号) typed; the output folder's name ends with it.
        /// </summary>
        public string Vrn
        {
            get { return tbVrn.Text; }
            set { tbVrn.Text = value; }
        }

        public void ShowInfoMsg(string text)
        {
            MessageBox.Show(text, "提示");
        }

        private void InitializeComponent()
        {
            components = new Container();
            label1 = new Label { Text = "输出目录：", Left = 12, Top = 16, Width = 70 };
            tbOutputPath = new TextBox { Name = "tbOutputPath", Left = 85, Top = 12, Width = 300 };
            btnBrowser = new Button { Name = "btnBrowser", Text = "...", Left = 390, Top = 11, Width = 30 };
            label2 = new Label { Text = "版本号：", Left = 12, Top = 46, Width = 70 };
            tbVrn = new TextBox { Name = "tbVrn", Left = 85, Top = 42, Width = 120 };
            lstReports = new CheckedListBox { Name = "lstReports", Left = 12, Top = 72, Width = 408, Height = 240, CheckOnClick = true };
            btnOk = new Button { Name = "btnOk", Text = "确定", Left = 250, Top = 322, Width = 80, DialogResult = DialogResult.OK };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Left = 340, Top = 322, Width = 80, DialogResult = DialogResult.Cancel };
            btnBrowser.Click += (sender, e) =>
            {
                using (var dialog = new FolderBrowserDialog { SelectedPath = tbOutputPath.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        tbOutputPath.Text = dialog.SelectedPath;
                }
            };
            tbOutputPath.TextChanged += (sender, e) => outputPath = tbOutputPath.Text;
            // The output folder shown is the one the output goes in; the one typed is kept for it.
            tbOutputPath.Text = RaldaZa.QD2013.WorkSpace.WorkSpaceAction.WorkSpaceParams.Instance.OutputReportRootDir;
            btnOk.Click += (sender, e) =>
            {
                if (tbOutputPath.Text.Trim().Length > 0)
                    RaldaZa.QD2013.WorkSpace.WorkSpaceAction.WorkSpaceParams.Instance.OutputReportRootDir = tbOutputPath.Text.Trim();
            };
            Controls.AddRange(new Control[] { label1, tbOutputPath, btnBrowser, label2, tbVrn, lstReports, btnOk, btnCancel });
            Text = "批量输出报表";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(432, 358);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }
    }
}
