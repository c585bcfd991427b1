using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    public partial class NoFileAdjustment : Form
    {
        private Document m_doc;

        private FileAdjustmentError fileAdjustmentError;

        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private RadioButton rbNoExe;
        private Label label1;
        private RadioButton rbExe;

        /// <summary>
        /// 计算程序
        /// </summary>
        public Document Document
        {
            get { return m_doc; }
            set { m_doc = value; }
        }

        public FileAdjustmentError FileAdjustmentError
        {
            get { return fileAdjustmentError; }
            set { fileAdjustmentError = value; }
        }

        public NoFileAdjustment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An AdjustType of 0 preselects "execute", and any other value preselects "do not
        /// execute". The hint text is appended to the label.
        /// </summary>
        public void Init()
        {
            AdjustmentFile adFile = new AdjustmentFile();
            adFile.CreateHintLabel(m_doc.ListEngineerItem);
            label1.Text = string.Format("{0}\r\n{1}", label1.Text, adFile.HintText);
            if (adFile.AdjustType == 0)
            {
                rbNoExe.Checked = false;
            }
            else
            {
                rbNoExe.Checked = true;
            }
            rbExe.Checked = !rbNoExe.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int isAdjust = rbExe.Checked ? 1 : 0;

            // Type "53" cannot choose "do not execute". The dialog stays open.
            if (isAdjust == 0 && string.Compare(m_doc.Info.FileType, "53") == 0)
            {
                MessageBox.Show("湖北省武汉市文件不支持费率取定调整文件,\n请选择包含湖北省内文件生成(文件另存)!",
                    "费率取定调整文件提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            AdjustHint ah = new AdjustHint(m_doc.ListEngineerItem, Convert.ToInt32(isAdjust));
            var hintStr = ah.HintText;
            // When executing, any of these hints means only an advisory file is produced. The
            // dialog closes with Success and adjustFile is not called.
            if (isAdjust == 1)
            {
                if (hintStr.Contains("国际单位计算成法人单位计算不符合要求")
                       || hintStr.Contains("法人单位成国际单位")
                       || hintStr.Contains("省外项目费率与省内费率存在差异"))
                {
                    fileAdjustmentError = FileAdjustmentError.Success;
                    MessageBox.Show("生成的是建议调整文件，请按照要求调整单位工程证报表和人材机报表后重新重新组价或删除建议调整文件！", "费率取定调整文件提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                else if (hintStr.Contains("单位不符合下发文件要求，参解决方案内的调整方法说明二进行调整。"))
                {
                    fileAdjustmentError = FileAdjustmentError.Success;
                    MessageBox.Show("生成的是建议调整文件，构件制作安装分部分项项目特征中计算方法不需要单独设置，"
                    + "请计价员按照下发文件要求，导出工料机分析报表文件删除后再进行调整，方可生成规范的调整文件！", "费率取定调整文件提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
            }

            // Keep these phrases the same as those above. When not executing and a phrase is
            // present, nothing runs and the dialog stays open.
            if (!hintStr.Contains("国际单位计算成法人单位计算不符合要求")
                        && !hintStr.Contains("法人单位成国际单位")
                        && !hintStr.Contains("省外项目费率与省内费率存在差异")
                        && !hintStr.Contains("单位不符合下发文件要求，参解决方案内的调整方法说明二进行调整。"))
            {
                adjustFile(isAdjust);
            }

        }

        /// <summary>
        /// Only the "do not execute" choice changes items, through EditZero2. Both choices end with
        /// Success.
        /// </summary>
        private void adjustFile(int isAdjust)
        {
            if (isAdjust == 0)
            {
                AdjustZero ad = new AdjustZero(m_doc.ListEngineerItem);
                ad.EditZero2();
            }

            fileAdjustmentError = FileAdjustmentError.Success;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            fileAdjustmentError = FileAdjustmentError.Cancle;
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
