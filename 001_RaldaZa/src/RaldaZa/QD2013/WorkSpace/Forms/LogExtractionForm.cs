using System;
using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 提取日志：shows the log text of a failed adjustment, which the user can copy or save to a file.
    /// </summary>
    public class LogExtractionForm : Form
    {
        private readonly TextBox txtLog;
        private readonly Button btnSave;
        private readonly Button btnClose;

        public LogExtractionForm(string log)
        {
            txtLog = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Top, Height = 260, Text = log ?? "" };
            btnSave = new Button { Text = "保存日志", Left = 250, Top = 270, Width = 80 };
            btnClose = new Button { Text = "关闭", Left = 340, Top = 270, Width = 80, DialogResult = DialogResult.Cancel };
            btnSave.Click += btnSave_Click;
            Controls.Add(txtLog);
            Controls.Add(btnSave);
            Controls.Add(btnClose);
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(430, 305);
            StartPosition = FormStartPosition.CenterParent;
            Text = "提取日志";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog { Filter = "日志文件(*.log)|*.log", FileName = "调价日志.log" })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllText(dlg.FileName, txtLog.Text);
            }
        }
    }
}
