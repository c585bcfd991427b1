/*
 * Edits one bill item's pricing match threshold in a modal dialog: Load shows the item's BH and MC
 * and its current ZJMatchRate, and OK writes the chosen whole-number percentage back to that same
 * item before closing.
 */
using System;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// 组价过滤: the lowest match rate (%) a pricing found for the bill item must reach to be offered
    /// (XmItem.ZJMatchRate); OK keeps the rate given, Cancel changes nothing.
    /// </summary>
    public class FrmZjfq : Form
    {
        private Label lblItem;
        private Label lblRate;
        public NumericUpDown numRate;
        public Button btnOK;
        private Button btnCancel;

        public FrmZjfq()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The workspace of the bill view the dialog is opened from.
        /// </summary>
        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// The bill item whose pricing is filtered.
        /// </summary>
        public XmItem Data { get; set; }

        private void InitializeComponent()
        {
            this.lblItem = new Label();
            this.lblRate = new Label();
            this.numRate = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numRate)).BeginInit();
            this.SuspendLayout();
            this.lblItem.AutoSize = true;
            this.lblItem.Location = new System.Drawing.Point(12, 12);
            this.lblItem.Name = "lblItem";
            this.lblRate.AutoSize = true;
            this.lblRate.Location = new System.Drawing.Point(12, 44);
            this.lblRate.Name = "lblRate";
            this.lblRate.Text = "组价匹配率不低于(%)";
            this.numRate.Location = new System.Drawing.Point(150, 42);
            this.numRate.Name = "numRate";
            this.numRate.DecimalPlaces = 0;
            this.numRate.Minimum = 0;
            this.numRate.Maximum = 100;
            this.numRate.Size = new System.Drawing.Size(80, 21);
            this.btnOK.Text = "确定";
            this.btnOK.Name = "btnOK";
            this.btnOK.Location = new System.Drawing.Point(74, 80);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "取消";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(155, 80);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(250, 115);
            this.Controls.Add(this.lblItem);
            this.Controls.Add(this.lblRate);
            this.Controls.Add(this.numRate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmZjfq";
            this.Text = "组价过滤";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.FrmZjfq_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numRate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FrmZjfq_Load(object sender, EventArgs e)
        {
            if (Data == null) return;
            lblItem.Text = Data.BH + " " + Data.MC;
            // The rate is clamped to 0–100 because NumericUpDown rejects values outside its
            // Minimum and Maximum; for example, 120 shows as 100 and -5 shows as 0.
            numRate.Value = (decimal)Math.Max(0, Math.Min(100, Data.ZJMatchRate));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without Data, OK still returns DialogResult.OK but writes nothing.
            if (Data != null)
                Data.ZJMatchRate = (double)numRate.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
