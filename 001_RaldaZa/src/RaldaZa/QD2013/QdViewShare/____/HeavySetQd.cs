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

            chkNotUpdateMc.Checked = true;
            
            // These three bill types default to the "no keep" option.
            if (m_doc.QdByType == "金湖清单" || m_doc.QdByType == "国标清单" || m_doc.QdByType == "通用清单")
            {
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
