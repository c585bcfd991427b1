/*
 * Shows a dialog that gathers rebuild options for a document: whether to generate bill features,
 * how to treat the features already present, whether to keep names, and a listing code. The caller
 * sets Document, calls Init and then shows the form. Init stores a review table from
 * DataAccess.CreateQDReview when the document has none. It also derives the checkbox defaults from
 * FileType, QdByType and DoubleStr. OK and Cancel store a result in HeavySetQdError and close,
 * after which the caller reads NotUpdateMc, GenQdtz, QdtzOption and ListingNo.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using System;
using System.Data;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    public partial class HeavySetQd : Form
    {
        private Document m_doc;

        /// <summary>
        /// Set only by the two button handlers. Closing through the title bar changes nothing, so
        /// it keeps whatever the property setter or the default left there.
        /// </summary>
        private HeavySetQdError heavySetQdError;

        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox groupBox3;
        private CheckBox chkGenQdtz;
        private RadioButton rdbnoKeep;
        private RadioButton rdbKeep;
        private RadioButton rdbKeepval;
        private CheckBox chkNotUpdateMc;
        private TextBox textBox1;

        /// <summary>
        /// 计算程序
        /// </summary>
        public Document Document
        {
            get { return m_doc; }
            set { m_doc = value; }
        }

        public HeavySetQdError HeavySetQdError
        {
            get { return heavySetQdError; }
            set { heavySetQdError = value; }
        }

        public HeavySetQd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call this only after the Document has been set.
        /// </summary>
        public void Init()
        {

            DataTable dt = m_doc.DtQuantityReview;
            // Creates an empty review table so that later steps can read DtQuantityReview without
            // a null check.
            if (dt == null)
            {
                m_doc.DtQuantityReview = DataAccess.CreateQDReview();
            }

            // This hides the box for type 44. The branches below still set Checked and Enabled but
            // never make it visible again.
            if (string.Compare(m_doc.Info.FileType, "44") == 0)
            {
                chkGenQdtz.Checked = false;
                chkGenQdtz.Visible = false;
            }

            // Init forces this on at every call, whatever the user chose before.
            chkNotUpdateMc.Checked = true;
            
            // These three bill types default to the "no keep" option.
            if (m_doc.QdByType == "金湖清单" || m_doc.QdByType == "国标清单" || m_doc.QdByType == "通用清单")
            {
                // For other bill types the designer default stays in force, with rdbKeep checked.
                // The three options share groupBox3, so checking one clears the others.
                rdbnoKeep.Checked = true;
            }

            // Counts the comma-separated segments of DoubleStr, and null or empty gives 0. For
            // example, "a,b" gives 2.
            int doublel = string.IsNullOrEmpty(m_doc.DoubleStr) ? 0 : m_doc.DoubleStr.Split(',').Length;
            // Type 44 with BDSFITEMTWO 0, at most one segment and a bill type other than "通用清单"
            // locks the box off. One segment leaves it off but editable. Anything else checks it.
            if (m_doc.Info.BDSFITEMTWO == 0 && (doublel == 0 || doublel == 1) && m_doc.Info.FileType == "44" && m_doc.QdByType != "通用清单")
            {
                chkGenQdtz.Checked = false;
                chkGenQdtz.Enabled = false;
            }
            else if (doublel == 1)
            {
                chkGenQdtz.Checked = false;
                chkGenQdtz.Enabled = true;
            }
            else
            {
                // With type 44 the box was hidden above, so a DoubleStr such as "a,b" still leaves
                // GenQdtz true although the user cannot see or change it.
                chkGenQdtz.Checked = true;
                chkGenQdtz.Enabled = true;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            heavySetQdError = HeavySetQdError.Success;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            heavySetQdError = HeavySetQdError.Cancle;
            Close();
        }

        /// <summary> 不更新名称 </summary>
        public bool NotUpdateMc
        {
            get { return chkNotUpdateMc.Checked; }
        }

        /// <summary> 生成清单特征 </summary>
        public bool GenQdtz
        {
            get { return chkGenQdtz.Checked; }
        }

        /// <summary> The chosen handling of the present features: the checked option's text </summary>
        public string QdtzOption
        {
            // Callers get the label itself, so changing a radio button's Text changes the value
            // they compare against.
            get { return rdbKeep.Checked ? rdbKeep.Text : rdbKeepval.Checked ? rdbKeepval.Text : rdbnoKeep.Text; }
        }

        /// <summary> 清单：the listing code the rebuild brings </summary>
        public string ListingNo
        {
            get { return textBox1.Text; }
        }

        /// <summary>
        /// Enter and Escape reach the OK and Cancel handlers through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.groupBox3 = new GroupBox();
            this.chkGenQdtz = new CheckBox();
            this.rdbnoKeep = new RadioButton();
            this.rdbKeep = new RadioButton();
            this.rdbKeepval = new RadioButton();
            this.chkNotUpdateMc = new CheckBox();
            this.textBox1 = new TextBox();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            this.textBox1.Name = "textBox1";
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Size = new System.Drawing.Size(290, 21);
            this.rdbKeep.Name = "rdbKeep";
            this.rdbKeep.Text = "保留原特征";
            this.rdbKeep.AutoSize = true;
            this.rdbKeep.Checked = true;
            this.rdbKeep.Location = new System.Drawing.Point(10, 20);
            this.rdbKeepval.Name = "rdbKeepval";
            this.rdbKeepval.Text = "保留特征值";
            this.rdbKeepval.AutoSize = true;
            this.rdbKeepval.Location = new System.Drawing.Point(100, 20);
            this.rdbnoKeep.Name = "rdbnoKeep";
            this.rdbnoKeep.Text = "不保留";
            this.rdbnoKeep.AutoSize = true;
            this.rdbnoKeep.Location = new System.Drawing.Point(190, 20);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Text = "清单特征";
            this.groupBox3.Location = new System.Drawing.Point(12, 40);
            this.groupBox3.Size = new System.Drawing.Size(290, 50);
            this.groupBox3.Controls.Add(this.rdbKeep);
            this.groupBox3.Controls.Add(this.rdbKeepval);
            this.groupBox3.Controls.Add(this.rdbnoKeep);
            this.chkGenQdtz.Name = "chkGenQdtz";
            this.chkGenQdtz.Text = "生成清单特征";
            this.chkGenQdtz.AutoSize = true;
            this.chkGenQdtz.Location = new System.Drawing.Point(12, 98);
            this.chkNotUpdateMc.Name = "chkNotUpdateMc";
            this.chkNotUpdateMc.Text = "不更新名称";
            this.chkNotUpdateMc.AutoSize = true;
            this.chkNotUpdateMc.Location = new System.Drawing.Point(150, 98);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new System.Drawing.Point(146, 128);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(227, 128);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 163);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chkGenQdtz);
            this.Controls.Add(this.chkNotUpdateMc);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "HeavySetQd";
            this.Text = "重点设备清单";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// InitializeComponent never assigns components, so here only base.Dispose does work, and
        /// that call also disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
