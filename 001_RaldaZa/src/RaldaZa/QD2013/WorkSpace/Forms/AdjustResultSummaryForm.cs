/*
 * Presents the outcome of an automatic price adjustment as an HTML page inside a WebBrowser. The
 * public constructor chains to the private one so the controls exist before the result, the helper
 * and the Apply button's visibility are set. On Load, SummaryHtml builds a totals table from the
 * helper's original and target amounts and the result's reached amount, then a table of each
 * adjusted line's price before and after. Apply closes the form with DialogResult.OK. Close, or
 * Esc through CancelButton, closes it without setting a result, so the caller tells the two apart
 * from the dialog result.
 */
using RaldaZa.QD2013.QDBusiness.自动调价;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms {
    public class AdjustResultSummaryForm : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.WebBrowser wbrResultDetail;

        private OneKeyResult _mResult { get; set; }

        private AutoAdjustPriceHelper _helper { get; set; }

        private AdjustResultSummaryForm() {
            InitializeComponent();
        }

        /// <summary>
        /// With isShowApplyButton false, only Close is visible, so the dialog works as a view
        /// without an OK path.
        /// </summary>
        public AdjustResultSummaryForm(OneKeyResult Result, AutoAdjustPriceHelper helper, bool isShowApplyButton = true)
            : this() {
            _mResult = Result;
            _helper = helper;
            btnApply.Visible = isShowApplyButton;
        }

        /// <summary>
        /// Shows the result: the amount before, the target, the amount reached and each adjusted
        /// line's price before and after.
        /// </summary>
        private void AdjustResultSummaryForm_Load(object sender, System.EventArgs e) {
            wbrResultDetail.DocumentText = SummaryHtml();
        }

        /// <summary>
        /// The summary as an HTML page.
        /// </summary>
        public string SummaryHtml() {
            var html = new System.Text.StringBuilder();
            html.Append("<html><head><meta charset='utf-8'/></head><body><table border='1' cellspacing='0'>");
            // N2 gives two decimals with group separators, e.g. 1234.5 becomes "1,234.50" under
            // en-US. A null ResultList counts as 0 items.
            html.AppendFormat("<tr><td>调整前金额</td><td>{0:N2}</td></tr><tr><td>目标金额</td><td>{1:N2}</td></tr><tr><td>调整后金额</td><td>{2:N2}</td></tr><tr><td>调整项数</td><td>{3}</td></tr></table>",
                _helper.OriTotalZJ, _helper.TargetValue, _mResult.ResultValue, _mResult.ResultList == null ? 0 : _mResult.ResultList.Count);
            html.Append("<table border='1' cellspacing='0'><tr><th>编号</th><th>名称</th><th>单位</th><th>原单价</th><th>调整后单价</th></tr>");
            if (_mResult.ResultList != null)
                foreach (TargetValueAdjustItem item in _mResult.ResultList) {
                    // Items with no Line are skipped in the rows but still included in the count
                    // shown above.
                    if (item.Line == null)
                        continue;
                    // Text fields are XML-escaped so characters such as < or & cannot break the
                    // markup. The format 0.## drops trailing zeros, e.g. 12.50 becomes "12.5" and
                    // 3 becomes "3".
                    html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3:0.##}</td><td>{4:0.##}</td></tr>",
                        System.Security.SecurityElement.Escape(item.Line.BH), System.Security.SecurityElement.Escape(item.Line.MC), System.Security.SecurityElement.Escape(item.Line.DW),
                        item.SourceValue, item.PredictValue ?? item.SourceValue);
                }
            html.Append("</table></body></html>");
            return html.ToString();
        }

        /// <summary>
        /// 应用: the adjusted prices are kept.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e) {
            // Only signals OK and closes; applying the prices is left to the code that showed the
            // dialog.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnClose_Click(object sender, System.EventArgs e) {
            // When the form is shown with ShowDialog, closing it this way makes the caller see
            // DialogResult.Cancel.
            this.Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.wbrResultDetail = new System.Windows.Forms.WebBrowser();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // wbrResultDetail
            // 
            this.wbrResultDetail.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.wbrResultDetail.Location = new Point(0, 0);
            this.wbrResultDetail.MinimumSize = new Size(20, 20);
            this.wbrResultDetail.Name = "wbrResultDetail";
            this.wbrResultDetail.Size = new Size(640, 420);
            this.wbrResultDetail.TabIndex = 0;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnApply.Location = new Point(464, 430);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 25);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "应用";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.Location = new Point(553, 430);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // AdjustResultSummaryForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(640, 465);
            this.Controls.Add(this.wbrResultDetail);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.Name = "AdjustResultSummaryForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "调价结果汇总";
            this.Load += new EventHandler(this.AdjustResultSummaryForm_Load);
            this.ResumeLayout(false);
        }
    }
}
