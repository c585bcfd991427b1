/*
 * Shows the progress of an automatic calculation run by an AutoCalcModel. Init hands over the
 * model and subscribes to its status and report events. Those events are mirrored in a rich text
 * box, with a picture box shown while a run is active. Each handler routes its UI work through
 * TryInvoke, so the model may raise events from another thread. OpenAutoCalc clears the report and
 * opens the model, CloseAutoCalc hides the picture and closes it, and links clicked in the report
 * are started as processes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using RaldaZa.QD2013.QDBusiness.自动计算;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.QdViewShare.自动计算 {
    public class AutoCalcView : UserControl {
        private AutoCalcModel _autoCalcModel;
        /// <summary>
        /// Latest report text from OnUpdateReported, kept so the 实质计算 status can put it back when
        /// the box shows something else.
        /// </summary>
        private string _lastReport;
        /// <summary>
        /// TargetGcZj as seen at the previous status event of any kind. It starts null, so the
        /// first start event clears the report whenever the model has a target value.
        /// </summary>
        private double? _lastTargetGcZj;
        private IContainer components;
        private RichTextBox rtbReport;
        private Timer timerCalc;
        private PictureBox pbGif;

        public AutoCalcView() {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before OpenAutoCalc or CloseAutoCalc, since both use the model set here.
        /// </summary>
        public void Init(AutoCalcModel autoCalcMode) {
            this._autoCalcModel = autoCalcMode;
            Bind();
        }

        private void Bind() {
            this._autoCalcModel.OnStatusChanged += _autoCalcModel_OnStatusChanged;
            this._autoCalcModel.OnUpdateReported += _autoCalcModel_OnUpdateReported;
            this.rtbReport.LinkClicked += rtbReport_LinkClicked;

            this.timerCalc.Tick += timerCalc_Tick;
        }

        void _autoCalcModel_OnStatusChanged(AutoCalcStatus obj) {
            TryInvoke(() => {
                switch (obj) {
                    case AutoCalcStatus.计算事件启动:
                        this.pbGif.Visible = true;
                        // Example: a run for target 100 followed by another for 100 keeps the old
                        // text; 100 then 120 clears it.
                        if (this._lastTargetGcZj != this._autoCalcModel.TargetGcZj) {
                            this.rtbReport.Text = "";
                        }
                        break;
                    case AutoCalcStatus.计算事件启动后进行了实质计算:
                        if (this._lastReport != this.rtbReport.Text) {
                            this.rtbReport.Text = this._lastReport;
                            this.rtbReport.ScrollToCaret();
                        }
                        break;
                    case AutoCalcStatus.计算事件完成:
                        this.pbGif.Visible = false;
                        // Puts the selection at index 1, near the start of the report.
                        this.rtbReport.Select(1, 1);
                        break;
                    case AutoCalcStatus.计算超时:
                        this.pbGif.Visible = false;
                        break;
                    default:
                        break;
                }
            });

            // Runs after TryInvoke returns; Invoke waits for the UI thread, so the switch above
            // compared against the previous event's target.
            this._lastTargetGcZj = this._autoCalcModel.TargetGcZj;
        }

        public void OpenAutoCalc() {
            this.Visible = true;
            this.rtbReport.Text = "";
            this.pbGif.Visible = true;
            this._autoCalcModel.KeepCurRow = true;
            _autoCalcModel.Open();
        }

        public void CloseAutoCalc() {
            this.pbGif.Visible = false;
            _autoCalcModel.Close();
        }

        /// <summary>
        /// Colors only the first occurrence and leaves it selected. Any later assignment to Text
        /// replaces the content with plain text, so the color lasts until the next report update.
        /// </summary>
        public void ChangeKeyColor(string key, Color color) {
            var start = rtbReport.Text.IndexOf(key);
            if (start >= 0) {
                rtbReport.Select(start, key.Length);
                rtbReport.SelectionColor = color;
            }
        }

        private void TryInvoke(Action action) {
            if (this.InvokeRequired) {
                // Invoke blocks the calling thread until the action has run on the control's
                // thread.
                this.Invoke(action);
            }
            else {
                action();
            }
        }

        void _autoCalcModel_OnUpdateReported(string report, string configReport) {
            this._lastReport = report;
            TryInvoke(() => {
                // Identical text is not written again, so an unchanged report keeps its caret and
                // scroll position.
                if (report != rtbReport.Text) {
                    // 检查是否包含新的总结内容
                    bool hasNewSummary = report.Contains("定额项翻新小结") ||
                                       report.Contains("预留项生效小结") ||
                                       report.Contains("单个工程造价取定小结") ||
                                       report.Contains("自动计算完成总结");

                    // 先更新富文本框的内容
                    rtbReport.Text = report;

                    // 如果有新总结，额外滚动到底部确保总结可见
                    if (hasNewSummary) {
                        rtbReport.SelectionStart = rtbReport.Text.Length;
                        rtbReport.SelectionLength = 0;
                        rtbReport.ScrollToCaret();

                        // 再次确保滚动到底部
                        rtbReport.SelectionStart = rtbReport.Text.Length;
                        rtbReport.SelectionLength = 0;
                        rtbReport.ScrollToCaret();
                    }
                }
            });
        }

        private void timerCalc_Tick(object sender, EventArgs e) {
        }

        private void rtbReport_LinkClicked(object sender, LinkClickedEventArgs e) {
            try {
                var linkText = e.LinkText;
                // A link written as {C:\a.txt} is unwrapped to C:\a.txt; the last group is the
                // captured inner text. Other link text is used as it is.
                var match = Regex.Match(e.LinkText,"^\\{(.*)\\}$");
                if (match.Success)
                {
                    linkText = match.Groups[match.Groups.Count - 1].Value;
                }
                // Any failure to start, such as a missing file, is shown to the user instead of
                // propagating.
                Process.Start(linkText);
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pbGif is added before the docked report box, so it sits above it in the z-order.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            this.rtbReport = new RichTextBox();
            this.timerCalc = new Timer(this.components);
            this.pbGif = new PictureBox();
            ((ISupportInitialize)(this.pbGif)).BeginInit();
            this.SuspendLayout();
            // 
            // rtbReport
            // 
            this.rtbReport.Dock = DockStyle.Fill;
            this.rtbReport.Location = new Point(0, 0);
            this.rtbReport.Name = "rtbReport";
            this.rtbReport.TabIndex = 0;
            this.rtbReport.Text = "";
            // 
            // pbGif
            // 
            this.pbGif.Name = "pbGif";
            this.pbGif.TabIndex = 1;
            this.pbGif.TabStop = false;
            this.pbGif.Visible = false;
            // 
            // AutoCalcView
            // 
            this.Controls.Add(this.pbGif);
            this.Controls.Add(this.rtbReport);
            this.Name = "AutoCalcView";
            ((ISupportInitialize)(this.pbGif)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
