/*
 * Shows a dialog that asks whether the rate adjustment file is applied to the document's Dwgcs.
 * Init asks AdjustmentFile for a hint, appends it to the label and preselects a choice from its
 * AdjustType. OK builds an AdjustHint for the choice and looks for fixed phrases in its text. It
 * then closes with an advisory message, keeps the dialog open, or calls adjustFile, which runs
 * AdjustZero.EditZero2 for "do not execute". The caller reads FileAdjustmentError and IsExe once
 * the form has closed.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    public partial class NoFileAdjustment : Form
    {
        /// <summary>
        /// Must be set before Init, which reads Dwgcs from it.
        /// </summary>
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
            adFile.CreateHintLabel(m_doc.Dwgcs);
            // The text is appended, not replaced, so a second Init call adds the hint twice. For
            // example, the label becomes the prompt, a line break, and then HintText.
            label1.Text = string.Format("{0}\r\n{1}", label1.Text, adFile.HintText);
            if (adFile.AdjustType == 0)
            {
                rbNoExe.Checked = false;
            }
            else
            {
                rbNoExe.Checked = true;
            }
            // Unchecking rbNoExe does not check rbExe, so both are set to keep exactly one
            // selected.
            rbExe.Checked = !rbNoExe.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 1 means execute and 0 means do not execute, and both AdjustHint and adjustFile take
            // this number.
            int isAdjust = rbExe.Checked ? 1 : 0;

            // Type "53" cannot choose "do not execute". The dialog stays open.
            if (isAdjust == 0 && string.Compare(m_doc.Info.FileType, "53") == 0)
            {
                MessageBox.Show("湖北省武汉市文件不支持费率取定调整文件,\n请选择包含湖北省内文件生成(文件另存)!",
                    "费率取定调整文件提示",MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            AdjustHint ah = new AdjustHint(m_doc.Dwgcs, Convert.ToInt32(isAdjust));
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
                    // Close does not leave the method. Execution goes on to the check below, which
                    // skips adjustFile because the same phrase is still in hintStr.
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
                // For example, choosing "do not execute" on a type other than "53" with a hint
                // that has none of the phrases reaches adjustFile(0), which runs EditZero2 and
                // closes with Success.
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
                AdjustZero ad = new AdjustZero(m_doc.Dwgcs);
                // Runs before the result is set, so if EditZero2 throws, fileAdjustmentError is
                // left unchanged.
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

        /// <summary> 执行: the adjustment file is executed </summary>
        public bool IsExe
        {
            get { return rbExe.Checked; }
        }

        /// <summary>
        /// Both radio buttons sit directly on the form, so they form one group and checking one
        /// clears the other.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.rbExe = new RadioButton();
            this.rbNoExe = new RadioButton();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label1.Name = "label1";
            this.label1.Text = "工程未执行费率取定调整文件，请选择：";
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Size = new System.Drawing.Size(330, 60);
            this.rbExe.Name = "rbExe";
            this.rbExe.Text = "执行";
            this.rbExe.AutoSize = true;
            this.rbExe.Location = new System.Drawing.Point(12, 80);
            this.rbNoExe.Name = "rbNoExe";
            this.rbNoExe.Text = "不执行";
            this.rbNoExe.AutoSize = true;
            this.rbNoExe.Location = new System.Drawing.Point(100, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new System.Drawing.Point(186, 110);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(267, 110);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 145);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbExe);
            this.Controls.Add(this.rbNoExe);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "NoFileAdjustment";
            this.Text = "费率取定调整文件";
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
