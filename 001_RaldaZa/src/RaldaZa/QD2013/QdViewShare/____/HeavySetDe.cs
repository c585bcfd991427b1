using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    public partial class HeavySetDe : Form
    {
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
            hsDeError = HeavySetDeError.Success;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            hsDeError = HeavySetDeError.Cancle;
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
