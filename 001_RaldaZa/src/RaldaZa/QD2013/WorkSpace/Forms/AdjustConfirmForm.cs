/*
 * Shows a modal confirmation after an automatic unit-price adjustment. The caller gets OK to
 * accept, Retry to adjust again, or Cancel, and Cancel first opens a log-extraction window with
 * the stored log text. The three public constructors fill the same layout in different ways. Only
 * the failure constructor starts a three-second countdown; while it runs, Cancel is disabled and
 * OK and Retry refuse clicks. Save As raises SaveAsAction so the caller can do the saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.WorkSpace.AppAction;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class AdjustConfirmForm : Form
    {
        /// <summary>
        /// Log text handed to LogExtractionForm when Cancel is clicked. The (bool, string)
        /// constructor never sets it, so it stays null there.
        /// </summary>
        private readonly string _cj;

        private AdjustConfirmForm()
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.FixedSingle;
        }

        /// <summary>
        /// Seconds left before the buttons respond. Only the failure constructor sets it above 0,
        /// so in the other dialogs every button acts at once.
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
            // Removing panel1 takes Save As off this dialog, and the Hide below keeps the button
            // itself hidden as well.
            this.Controls.Remove(panel1);
            this.labelInfo.Text = "自动调整单价可能出错，希望你能一起检查确定调整规则是否正确";
            this.lbHint.Text += fail;
            this._cj = failLog;
            this.btnSaveAs.Hide();

            // The Tick handler counts this down once per second (Interval 1000). After 1 s the
            // text reads 取消(2), after 2 s 取消(1), and after 3 s it reads 取消 and the button is
            // enabled.
            _startSecond = 3;
            btnNo.Text = "取消(3)";

            btnNo.Enabled = false;
            lbTip.Show();
            tmrCountDown.Start();

            // When re-adjusting is not allowed, Retry stays disabled and a tooltip gives the
            // reason.
            if (!allowReAct)
            {
                btnReAdjust.Enabled = false;
                new ToolTip().SetToolTip(btnReAdjust, "该表格的类型未知，无法正确识别载入对应的价格，所以不支持重新调整");
            }

            // A logging failure is only written to the console, so it cannot stop the dialog from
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
            // A call with exactly two strings selects this constructor, because C# prefers it over
            // the one with optional parameters. It keeps Save As and starts no countdown.
            labelInfo.Text = "表格首尾价差太大，转换出来的数据可能出错，希望你能一起检查确定";
            this.lbHint.Text += error;
            this._cj = failLog;
        }

        public AdjustConfirmForm(bool isTip, string text)
            : this()
        {
            labelInfo.Text = "错误详细";
            lbHint.Text = "未能正确修改价格";
            // Replaces the whole hint, adding the extra text on its own line only when it is not
            // blank.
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
            _startSecond -= 1;
            // Stopping the timer at zero keeps the count from going negative, and the buttons stay
            // enabled from then on.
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
            // Refuses the click while the countdown runs, so the dialog cannot be accepted before
            // the reason has been on screen for three seconds.
            if (_startSecond > 0) {
                MsgBox.ShowError("请勿较快地单击确认按钮，防止错误答应");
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
            // The result is set before the log window opens, so the caller sees Cancel once that
            // window and then this dialog close.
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
                MsgBox.ShowError("请勿较快地单击确认按钮，防止错误答应");
            } else {
                DialogResult = DialogResult.Retry;
                Close();
            }
        }

        public delegate void SaveAsHandler();

        /// <summary>
        /// The caller subscribes to do the saving; the form closes afterwards even when nothing is
        /// subscribed.
        /// </summary>
        public event SaveAsHandler SaveAsAction;

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            if (_startSecond > 0)
            {
                MsgBox.ShowError("请勿较快地单击确认按钮，防止错误答应");
            }
            else 
                if (SaveAsAction != null) {
                this.SaveAsAction();
            }
                // Close runs after both branches. The button is only on screen in the dialogs
                // without a countdown, where _startSecond is 0.
                this.Close();
        }

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label labelInfo;
        private Label lbHint;
        private Label lbTip;
        private Button btnYes;
        private Button btnNo;
        private Button btnReAdjust;
        private Button btnSaveAs;
        private Timer tmrCountDown;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The message (labelInfo, lbHint) above, the buttons below: 确定 (OK), 重新调整 (Retry),
        /// 取消 (Cancel, with the log), and 另存为 on panel1, which the failure dialog takes away.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelInfo = new Label();
            this.lbHint = new Label();
            this.lbTip = new Label();
            this.panel1 = new Panel();
            this.btnSaveAs = new Button();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.btnReAdjust = new Button();
            this.tmrCountDown = new Timer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(420, 20);
            this.labelInfo.TabIndex = 0;
            // 
            // lbHint
            // 
            this.lbHint.Location = new System.Drawing.Point(12, 40);
            this.lbHint.Name = "lbHint";
            this.lbHint.Size = new System.Drawing.Size(420, 90);
            this.lbHint.TabIndex = 1;
            this.lbHint.Text = "原因：";
            // 
            // lbTip
            // 
            this.lbTip.Location = new System.Drawing.Point(12, 135);
            this.lbTip.Name = "lbTip";
            this.lbTip.Size = new System.Drawing.Size(420, 18);
            this.lbTip.TabIndex = 2;
            this.lbTip.Text = "请仔细阅读以上提示";
            this.lbTip.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSaveAs);
            this.panel1.Location = new System.Drawing.Point(12, 160);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(90, 30);
            this.panel1.TabIndex = 3;
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(0, 2);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(80, 25);
            this.btnSaveAs.TabIndex = 0;
            this.btnSaveAs.Text = "另存为";
            this.btnSaveAs.Click += new EventHandler(this.btnSaveAs_Click);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(170, 162);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(80, 25);
            this.btnYes.TabIndex = 4;
            this.btnYes.Text = "确定";
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            // 
            // btnReAdjust
            // 
            this.btnReAdjust.Location = new System.Drawing.Point(260, 162);
            this.btnReAdjust.Name = "btnReAdjust";
            this.btnReAdjust.Size = new System.Drawing.Size(80, 25);
            this.btnReAdjust.TabIndex = 5;
            this.btnReAdjust.Text = "重新调整";
            this.btnReAdjust.Click += new EventHandler(this.btnReAdjust_Click);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(350, 162);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(80, 25);
            this.btnNo.TabIndex = 6;
            this.btnNo.Text = "取消";
            this.btnNo.Click += new EventHandler(this.btnNo_Click);
            // 
            // tmrCountDown
            // 
            this.tmrCountDown.Interval = 1000;
            this.tmrCountDown.Tick += new EventHandler(this.tmrCountDown_Tick);
            // 
            // AdjustConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 200);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.lbHint);
            this.Controls.Add(this.lbTip);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnReAdjust);
            this.Controls.Add(this.btnNo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdjustConfirmForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "调价确认";
            this.Load += new EventHandler(this.AdjustConfirmForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
