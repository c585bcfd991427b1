/*
 * Dialog for the 重点设备定额 options. The caller sets Document and HsDeError, calls Init, shows the
 * form, then reads HsDeError, NotUpdateMc and RationNo. OK stores HeavySetDeError.Success and
 * Cancel stores Cancle before closing. The option properties read the controls live, so they give
 * whatever the user left in them.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    public partial class HeavySetDe : Form
    {
        /// <summary>
        /// Must be set before Init, which reads its Info.FileType and QdByType.
        /// </summary>
        private Document m_doc;

        private HeavySetDeError hsDeError;

        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private CheckBox chkNotUpdateMc;
        private Label label5;
        private ComboBox cbxRation;

        /// <summary>
        /// 计算程序
        /// </summary>
        public Document Document
        {
            get { return m_doc; }
            set { m_doc = value; }
        }

        public HeavySetDeError HsDeError
        {
            get { return hsDeError; }
            set { hsDeError = value; }
        }

        public HeavySetDe()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to not updating names. The ration box is shown only for FileType "32" with
        /// "海安清单". Otherwise it keeps its designer visibility.
        /// </summary>
        public void Init()
        {
            // Set on every Init call, so a value left from an earlier showing is reset.
            chkNotUpdateMc.Checked = true;

            if (m_doc.Info.FileType == "32" && m_doc.QdByType == "海安清单")
            {
                label5.Visible = true;
                cbxRation.Visible = true;
            }
        }

        /// <summary>
        /// OK only records Success. The caller reads the option values from the form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The caller compares HsDeError with Success. Closing the window by its title bar
            // leaves the value the caller set.
            hsDeError = HeavySetDeError.Success;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            hsDeError = HeavySetDeError.Cancle;
            Close();
        }

        /// <summary> 不更新名称 </summary>
        public bool NotUpdateMc
        {
            get { return chkNotUpdateMc.Checked; }
        }

        /// <summary> 定额：the ration code the rebuild brings </summary>
        public string RationNo
        {
            // Reads the combo box text, so a typed code counts as well as a listed one.
            get { return cbxRation.Text; }
        }

        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.chkNotUpdateMc = new CheckBox();
            this.label5 = new Label();
            this.cbxRation = new ComboBox();
            this.SuspendLayout();
            this.label5.Name = "label5";
            this.label5.Text = "定额：";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 18);
            this.cbxRation.Name = "cbxRation";
            this.cbxRation.Location = new System.Drawing.Point(60, 14);
            this.cbxRation.Size = new System.Drawing.Size(200, 20);
            this.chkNotUpdateMc.Name = "chkNotUpdateMc";
            this.chkNotUpdateMc.Text = "不更新名称";
            this.chkNotUpdateMc.AutoSize = true;
            this.chkNotUpdateMc.Location = new System.Drawing.Point(12, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new System.Drawing.Point(104, 80);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(185, 80);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(274, 115);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbxRation);
            this.Controls.Add(this.chkNotUpdateMc);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "HeavySetDe";
            this.Text = "重点设备定额";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it. The controls added to Controls
            // are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
