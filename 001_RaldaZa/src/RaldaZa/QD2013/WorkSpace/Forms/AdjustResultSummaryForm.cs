using RaldaZa.QD2013.QDBusiness.自动调价;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms {
    /// <summary>
    /// Summary dialog for an automatic price adjustment result, with an optional apply button.
    /// </summary>
    public class AdjustResultSummaryForm : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.WebBrowser wbrResultDetail;

        private OneKeyResult _mResult { get; set; }

        private AutoAdjustPriceHelper _helper { get; set; }

        /// <summary>
        /// The public constructor chains here so that btnApply exists before its visibility is set.
        /// </summary>
        private AdjustResultSummaryForm() {
            InitializeComponent();
        }

        public AdjustResultSummaryForm(OneKeyResult Result, AutoAdjustPriceHelper helper, bool isShowApplyButton = true)
            : this() {
            _mResult = Result;
            _helper = helper;
            // When this is false, only the close button is shown.
            btnApply.Visible = isShowApplyButton;
        }

        private void AdjustResultSummaryForm_Load(object sender, System.EventArgs e) {
        }

        private void btnClose_Click(object sender, System.EventArgs e) {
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
            this.Name = "AdjustResultSummaryForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "调价结果汇总";
            this.Load += new EventHandler(this.AdjustResultSummaryForm_Load);
            this.ResumeLayout(false);
        }
    }
}
