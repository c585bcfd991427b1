/*
 * Lets the user pick the bill-of-quantities standard for a document and writes it to
 * Document.StandardType. The caller sets Document, calls Init to fill the combo box, shows the
 * form, then reads QdStandardError. OK checks the choice against a locked standard and a
 * quantity-review requirement before storing it and setting Success. Cancel sets Cancle. Closing
 * the window any other way leaves the field as it was.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    public partial class NoQdStandard : Form
    {
        private Document m_doc;

        private QdStandardError qdStandardError;

        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private ComboBox cmbQd;

        /// <summary>
        /// 计算程序
        /// </summary>
        public Document Document
        {
            get { return m_doc; }
            set { m_doc = value; }
        }

        public QdStandardError QdStandardError
        {
            get { return qdStandardError; }
            set { qdStandardError = value; }
        }

        public NoQdStandard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If FileManage names an existing file, that path is shown as the text and no list is
        /// loaded, so the buttons stay enabled. Otherwise the list comes from Utils.GetQdStandard
        /// for the file type and the configured language. The entry equal to the current
        /// StandardType is preselected.
        /// </summary>
        public void Init()
        {
            if (File.Exists(m_doc.Info.FileManage))
            {
                 cmbQd.Text = m_doc.Info.FileManage;
                return;
            }

            string language = LanguageConvert.GetLanguage(Utils.GetConfigName("language"));

            List<string> qdlist = Utils.GetQdStandard(m_doc.Info.FileType, language);

            for (int i = 0; i < qdlist.Count; i++)
            {
                cmbQd.Items.Add(qdlist[i]);

                if (m_doc.StandardType == qdlist[i])
                {
                    cmbQd.Text = qdlist[i];
                }
            }
            // With no standards in the list, only Cancel can close the dialog with a result.
            if (cmbQd.Items.Count <= 0)
            {
                btnOK.Enabled = false;
                cmbQd.Enabled = false;
                label1.Text = "无清单执行标准[请导入]！";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The standard table is loaded from Utils.qdStandard2Path, and its Path decides
            // whether the review check below applies.
            var qdStandard = new QdStandard2(Utils.qdStandard2Path);
            var text = cmbQd.Text;
            // Drops the year from these two names, e.g. "福建2014..." becomes "福建...". The lock
            // check and the stored StandardType both use the year-free text.
            if (text.Contains("福建"))
            {
                text = text.Replace("福建2014", "福建");
            }

            if (text.Contains("浙江"))
            {
                text = text.Replace("浙江2022", "浙江");
            }

            // A non-empty FileManage locks the standard: the chosen text must occur inside it, or
            // the dialog stays open.
            if(!string.IsNullOrEmpty(m_doc.Info.FileManage) && !m_doc.Info.FileManage.Contains(text))
            {
                MessageBox.Show("此清单执行标准与锁定的清单执行标准不相同，请确认清单执行标准！", "友情提示");
                return;
            }

            // Confirmation is blocked only when all of these hold: the table file is
            // StandardParFile32.xls under the startup folder, IsHaveCt32 accepts the text, the
            // file type is not "34", and DtQuantityReview is null or has no rows.
            if (string.Compare(qdStandard.Path, Application.StartupPath + "/StandardParFiles/StandardParFile32.xls") == 0)
            {
                if (qdStandard.IsHaveCt32(text))
                {
                    if (string.Compare(m_doc.Info.FileType, "34") != 0)
                    {
                        if ((m_doc.DtQuantityReview != null && m_doc.DtQuantityReview.Rows.Count == 0) || m_doc.DtQuantityReview == null)
                        {
                            MessageBox.Show("此清单执行标准必须搭配量价复核使用，请先执行量价复核操作！", "友情提示");
                            return;
                        }
                    }
                }
            }
            m_doc.StandardType = text;
            qdStandardError = QdStandardError.Success;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            qdStandardError = QdStandardError.Cancle;
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cmbQd = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label1.Name = "label1";
            this.label1.Text = "请选择清单执行标准：";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.cmbQd.Name = "cmbQd";
            this.cmbQd.Location = new System.Drawing.Point(12, 38);
            this.cmbQd.Size = new System.Drawing.Size(290, 20);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new System.Drawing.Point(146, 72);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(227, 72);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 107);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbQd);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "NoQdStandard";
            this.Text = "清单执行标准";
            this.ResumeLayout(false);
            this.PerformLayout();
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
