/*
 * Shows one borderless topmost message window at a time: Show closes the previous one held in the
 * static field, and each window fades itself out and clears that field.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.工程量.右键菜单窗体
{
    public class TipBox : Form
    {
        static TipBox tipBox;

        /// <summary>
        /// 将指定的消息显示出来，并在一秒之后略微缓慢的消失
        /// </summary>
        /// <param name="message"></param>
        public static void Show(string message)
        {
            if (tipBox != null)
            {
                tipBox.Close();
            }
            tipBox = new TipBox();

            tipBox.lblMessage.Text = message;

            tipBox.Show();
        }

        public TipBox()
        {
            InitializeComponent();
        }

        private System.Windows.Forms.Label lblMessage;

        /// <summary>
        /// Once shown, a 16 ms timer skips one tick, then lowers opacity by 0.001 per tick and
        /// closes the window at 0.05.
        /// </summary>
        private void InitializeComponent()
        {
            this.StartPosition = FormStartPosition.CenterScreen;

            this.SuspendLayout();

            // 设置 Label
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Font = new Font("黑体", 20, FontStyle.Bold);
            this.lblMessage.ForeColor = Color.DodgerBlue; 
            this.Controls.Add(this.lblMessage);

            // 设置窗体
            this.Opacity = 0.7; // 设置透明度为70%

            this.FormBorderStyle = FormBorderStyle.None;
            this.TopMost = true;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Text = "提示";
            this.ShowInTaskbar = false;

            this.Width = 300;
            this.Height = 80;

            this.Paint += (s, e) => {
                if (tipBox != null)
                {
                    e.Graphics.DrawRectangle(new Pen(Brushes.Black), 0, 0, this.Width - 1, this.Height - 1);
                }
            };


            int waitTime = 1; // 第一阶段持续时间
            this.Shown += (s, e) =>
            {
                System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                this.Location = new System.Drawing.Point((rect.Width - this.Width) / 2, (rect.Height - this.Height) / 6);
                var timer = new System.Windows.Forms.Timer();
                timer.Interval = this.Opacity >= 1 ? 1 : 16;
                timer.Tick += (s1, e1) =>
                {
                    if (this.IsDisposed)
                    {
                        timer.Stop();
                        return;
                    }
                    if (waitTime > 0)
                    {
                        waitTime -= 1;
                    }
                    else
                    {
                        this.Opacity -= 0.001;

                        if (this.Opacity <= 0.05)
                        {
                            this.Close();

                            tipBox = null;
                        }
                    }
                };
                timer.Start();
            };
            this.ResumeLayout(false);
        }
    }
}
