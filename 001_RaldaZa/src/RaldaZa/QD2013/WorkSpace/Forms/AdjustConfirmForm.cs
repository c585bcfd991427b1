using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class AdjustConfirmForm : Form
    {
        /// <summary>
        /// Log text handed to the log extraction form when Cancel is clicked. The (bool, string)
        /// constructor never sets it, so it stays null there.
        /// </summary>
        private readonly string _cj;

        private AdjustConfirmForm()
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        /// <summary>
        /// Seconds left before the buttons accept clicks. While it is above zero, Yes and Re-adjust
        /// only show an error. Only the first public constructor sets it, so the other constructors
        /// leave it at zero and allow clicks at once.
        /// </summary>
        private int _startSecond;
        /// <summary>
        /// 调整失败未处理的窗口
        /// </summary>
        /// <param name="fail"></param>
        /// <param name="failLog"></param>
        /// <param name="allowReAct">允许</param>
        public AdjustConfirmForm(string fail, string failLog = "", bool allowReAct = true)
            : this()
        {
            this.Controls.Remove(panel1);
            this.labelInfo.Text = "自动调整单价可能出错，希望你能一起检查确定调整规则是否正确";
            this.lbHint.Text += fail;
            this._cj = failLog;
            this.btnSaveAs.Hide();

            // Cancel stays disabled until the countdown in tmrCountDown_Tick reaches zero.
            _startSecond = 3;
            btnNo.Text = "取消(3)";

            btnNo.Enabled = false;
            lbTip.Show();
            tmrCountDown.Start();

            // Without a known table type the matching prices cannot be loaded again, so retrying
            // is blocked.
            if (!allowReAct)
            {
                btnReAdjust.Enabled = false;
                new ToolTip().SetToolTip(btnReAdjust, "该表格的类型未知，无法正确识别载入对应的价格，所以不支持重新调整");
            }

            // A logging failure goes only to the console, so it cannot stop the dialog from
            // opening.
            try
            {
                Program.Logger.InfoFormat("自动调整出错：{0}\r\n{1}", fail, failLog);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// 表格首尾价差大 调整失败未处理的窗口
        /// </summary>
        /// <param name="error"></param>
        /// <param name="failLog"></param>
        public AdjustConfirmForm(string error, string failLog)
            : this()
        {
            // A call with exactly two strings binds to this overload and not to the one with
            // optional parameters, because C# prefers the candidate that needs no defaults.
            labelInfo.Text = "表格首尾价差太大，转换出来的数据可能出错，希望你能一起检查确定";
            this.lbHint.Text += error;
            this._cj = failLog;
        }

        public AdjustConfirmForm(bool isTip, string text)
            : this()
        {
            labelInfo.Text = "错误详细";
            lbHint.Text = "未能正确修改价格";
            if (!string.IsNullOrWhiteSpace(text))
            {
                lbHint.Text += "\r\n";
                lbHint.Text += text;
            }
        }

        private void AdjustConfirmForm_Load(object sender, EventArgs e)
        {

        }

        private void tmrCountDown_Tick(object sender, EventArgs e)
        {
            // Starting from 3, the first two ticks show "取消(2)" and "取消(1)". The third tick
            // restores the plain text, stops the timer and enables Cancel.
            _startSecond -= 1;
            if (_startSecond <= 0)
            {
                btnNo.Text = "取消";
                tmrCountDown.Stop();
                btnNo.Enabled = true;
                lbTip.Hide();
            }
            else
            {
                btnNo.Text = string.Format("取消({0})", _startSecond);
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            if (_startSecond > 0) {
                MsgBox.Error("请勿较快地单击确认按钮，防止错误答应");
            } else {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 我要提取日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNo_Click(object sender, EventArgs e)
        {
            // This is set before the log form opens, so the caller still gets Cancel after the
            // extraction dialog closes.
            this.DialogResult = DialogResult.Cancel;

            var p = new Forms.LogExtractionForm(_cj);
            p.ShowDialog();
            this.Close();
        }

        /// <summary>
        /// 重新转换 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReAdjust_Click(object sender, EventArgs e)
        {
            if (_startSecond > 0) {
                MsgBox.Error("请勿较快地单击确认按钮，防止错误答应");
            } else {
                // Retry tells the caller to run the adjustment again.
                DialogResult = DialogResult.Retry;
                Close();
            }
        }

        public delegate void SaveAsHandler();

        public event SaveAsHandler SaveAsAction;

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            if (_startSecond > 0)
            {
                MsgBox.Error("请勿较快地单击确认按钮，防止错误答应");
            }
            else 
                if (SaveAsAction != null) {
                this.SaveAsAction();
            }
                this.Close();
        }
    }
}
