using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// Asks before a tender bill is published as an exchange file that its items' features
    /// (清单特征) are filled as the bill states them; dialogResultIsOk tells the answer.
    /// </summary>
    public class frmXjXzxzQDTZZT : Form
    {
        private Label lblInfo;
        private Button btnOK;
        private Button btnCancel;

        public bool dialogResultIsOk;

        public frmXjXzxzQDTZZT()
        {
            lblInfo = new Label { Text = "招标清单将以电子数据交换文件发布，请确认清单项目特征已按要求填写完整。", Left = 12, Top = 14, Width = 380, Height = 40 };
            btnOK = new Button { Name = "btnOK", Text = "确定", Left = 220, Top = 64, Width = 80 };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Left = 310, Top = 64, Width = 80, DialogResult = DialogResult.Cancel };
            btnOK.Click += (sender, e) => { dialogResultIsOk = true; DialogResult = DialogResult.OK; };
            btnCancel.Click += (sender, e) => { dialogResultIsOk = false; };
            Controls.AddRange(new Control[] { lblInfo, btnOK, btnCancel });
            Text = "招标清单确认";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(405, 100);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
