using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness.Qb;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// Asks the options an exchange-file export passes to the bid evaluation (QbOptions): whether
    /// the file's rates are used and whether the items' places are written. ShowIt gives null when
    /// cancelled.
    /// </summary>
    public class QbOptionsDlg : Form
    {
        private CheckBox chkUseRate;
        private CheckBox chkExportLocateInfo;
        private Button btnOK;
        private Button btnCancel;

        private QbOptionsDlg(int kind)
        {
            Kind = kind;
            chkUseRate = new CheckBox { Name = "chkUseRate", Text = "计算文件时使用费率", Left = 12, Top = 12, Width = 260, Checked = true };
            chkExportLocateInfo = new CheckBox { Name = "chkExportLocateInfo", Text = "导出定位信息", Left = 12, Top = 38, Width = 260 };
            btnOK = new Button { Name = "btnOK", Text = "确定", Left = 110, Top = 72, Width = 80, DialogResult = DialogResult.OK };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Left = 200, Top = 72, Width = 80, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { chkUseRate, chkExportLocateInfo, btnOK, btnCancel });
            Text = "清标选项";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(292, 108);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The kind of export asking (each export command passes its own).
        /// </summary>
        public int Kind { get; private set; }

        public static QbOptions ShowIt(int kind)
        {
            using (QbOptionsDlg dialog = new QbOptionsDlg(kind))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return null;
                return new QbOptions { UseRate = dialog.chkUseRate.Checked, ExportLocateInfo = dialog.chkExportLocateInfo.Checked };
            }
        }
    }
}
