/*
 * A 信息价检查 dialog that hosts an XxjFilesControl. Init binds the control to an InfoProceFileError,
 * building one with a single project-property check when none was supplied, so Document or
 * InfoPriceFileError must be set before Init is called. OK runs the deduction-file checks for
 * FinishQd2016 workspaces and the price-info check, asking the user whether to continue after each
 * failure. It then compiles the document through CommonToolBar and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.问题分析.Actions;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    public class NoXXJ2 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private XxjFilesControl xxjFilesControl1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbTips;

        public NoXXJ2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks three groups of deduction files, picked by substrings of Bhfknflr. In each group
        /// it counts the items with a non-blank Xmlf whose HaveXmlfBy… check is true, and adds a
        /// message line when the count is 2 or more. msg is written only when some line was added,
        /// and then false is returned.
        /// </summary>
        private bool CheckXxj(ref string msg)
        {
            List<FgcCatalog> mtlist = FgcCatalog.Of(Document);
            string tempmsg = "";

            //配合费扣除文件检查
            if (mtlist.Exists(x => x.Bhfknflr.Contains("配合费扣除文件明细表") || x.Bhfknflr.Contains("配合费扣除") || x.Bhfknflr.Contains("附合费扣除文件明细表")))
            {
                var m = mtlist.Where(x => x.Bhfknflr.Contains("配合费扣除文件明细表") || x.Bhfknflr.Contains("配合费扣除") || x.Bhfknflr.Contains("附合费扣除文件明细表")).Select(x => x).ToArray();
                int IsFind = 0;
                for (int i = 0; i < m.Count(); i++)
                {
                    if (String.IsNullOrWhiteSpace(m[i].Xmlf))
                    {
                        continue;
                    }

                    if (m[i].HaveXmlfByGj() == true)
                    {
                        IsFind++;
                    }
                }
                if (IsFind > 1)
                {
                    tempmsg += "项目附前提条件需要保证文件文本字数小于500字符\n";
                }
            }

            //其它费扣除文件检查
            if (mtlist.Exists(x => x.Bhfknflr.Contains("其它费扣除文件明细表") || x.Bhfknflr.Contains("其它费扣除") || x.Bhfknflr.Contains("FwbPqt")))
            {

                var m = mtlist.Where(x => x.Bhfknflr.Contains("其它费扣除文件明细表") || x.Bhfknflr.Contains("其它费扣除") || x.Bhfknflr.Contains("FwbPqt")).Select(x => x).ToArray();
                int IsFind = 0;
                for (int i = 0; i < m.Count(); i++)
                {
                    if (String.IsNullOrWhiteSpace(m[i].Xmlf))
                    {
                        continue;
                    }

                    if (m[i].HaveXmlfByQt() == true)
                    {
                        IsFind++;
                    }
                }
                // Two matching items in the 其它费 group are enough to add this line, because the
                // test is IsFind > 1.
                if (IsFind > 1)
                {
                    tempmsg += "其它费扣除文件保存数据不能超过400字符，项目总包服务费扣除文件请单独分类保存\n";
                }

            }

            //材料费扣除文件检查
            if (mtlist.Exists(x => x.Bhfknflr.Contains("材料费扣除文件明细表") || x.Bhfknflr.Contains("材料费扣除") || x.Bhfknflr.Contains("Tcl")))
            {
                var m = mtlist.Where(x => x.Bhfknflr.Contains("材料费扣除文件明细表") || x.Bhfknflr.Contains("材料费扣除") || x.Bhfknflr.Contains("Tcl")).Select(x => x).ToArray();
                int IsFind = 0;
                for (int i = 0; i < m.Count(); i++)
                {
                    if (String.IsNullOrWhiteSpace(m[i].Xmlf))
                    {
                        continue;
                    }

                    if (m[i].HaveXmlfByCl() == true)
                    {
                        IsFind++;
                    }
                }
                if (IsFind > 1)
                {
                    tempmsg += "材料费扣除文件请保证文本不能超过5000英文字符\n";
                }

            }

            // The collected lines end with a question that btnOK_Click shows in an OK/Cancel box.
            if (tempmsg.Length > 0)
            {
                msg = tempmsg + "是否继续退出？\n";
                return false;
            }

            return true;
        }

        private Document _Document;
        public Document Document { get { return _Document; } set { _Document = value; } }

        private InfoProceFileError _InfoPriceFileError = null;
        public InfoProceFileError InfoPriceFileError { get { return _InfoPriceFileError; } set { _InfoPriceFileError = value; } }

        /// <summary>
        /// With a parent form the start position is manual, and the final location is (0, 0) on the
        /// screen. Without one the dialog is centred.
        /// </summary>
        public void Init(Form pForm = null)
        {
            if (pForm != null)
            {

                this.StartPosition = FormStartPosition.Manual;
                this.Location = pForm.Location;
                this.Location = new Point(0, 0);
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }

            // A supplied InfoPriceFileError is used as it is, and the control takes its document
            // from that error's CheckArg.
            if (InfoPriceFileError != null)
            {
                xxjFilesControl1.Document = InfoPriceFileError.CheckArg.Document;
                xxjFilesControl1.infoProceFileError = InfoPriceFileError;
            }
            else
            {
                xxjFilesControl1.Document = Document;

                List<DocumentError> docErrorList = new List<DocumentError>();
                // The single check is created from the document's file type with static text
                // "项目属性". Its CheckArg has no refresh or step callbacks.
                docErrorList.Add(InfoProceFileError.CheckAndCrate(new CheckArg { ChiefProteryValuse = Document.Info.FileType, Document = Document, Name = "", SetContent = "", Static = "项目属性"}));

                // The outer CheckArg wires the control's check column and its refresh and step
                // callbacks, so the control's progress bar follows the run.
                InfoPriceFileError = new InfoProceFileError
                {
                    DocErrorList = docErrorList,
                    CheckArg = new CheckArg()
                    {
                        CheckColumn = xxjFilesControl1.CheckColumn,
                        Document = Document,
                        RefreshProcess = xxjFilesControl1.BeginRefreshBarAndButton,
                        SetProcessStep = xxjFilesControl1.SetBarStep,
                    }
                };


                xxjFilesControl1.infoProceFileError = InfoPriceFileError;
            }
            
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The deduction-file check runs only for FinishQd2016 workspaces. Choosing Cancel in
            // the box keeps the dialog open.
            if (Document.Workspace.Status == DbStatus.FinishQd2016)
            {
                string msg = "";
                if (!this.CheckXxj(ref msg))
                {
                    if (XtraMessageBox.Show(msg, "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            // Failing price info asks Yes/No, and No keeps the dialog open. Compile runs only
            // after both checks pass or are accepted.
            if (!xxjFilesControl1.CheckPriceInfo())
            {
                if (MessageBox.Show("项目存在不符合要求的信息，是否继续保存？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            this.CommonToolBar<Document>(Document, TokenType.Compile);
            DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// Returns true when x.xml is found by HaveFile in any of the three deduction folders,
        /// checked in the order 配合费, 其它费, 材料费.
        /// </summary>
        private bool IsHaveProject(string x)
        {
            if (Document.Workspace.HaveFile("配合费扣除文件明细表", "*.xml", x + ".xml"))
            {
                return true;
            }
            if (Document.Workspace.HaveFile("其它费扣除文件明细表", "*.xml", x + ".xml"))
            {
                return true;
            }
            if (Document.Workspace.HaveFile("材料费扣除文件明细表", "*.xml", x + ".xml"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks for x.xml in the 其它费扣除文件明细表 folder only.
        /// </summary>
        private bool IsHaveProjectPqt(string x)
        {
            if (Document.Workspace.HaveFile("其它费扣除文件明细表", "*.xml", x + ".xml"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks for x.xml in the 材料费扣除文件明细表 folder only.
        /// </summary>
        private bool IsHaveProjectTcl(string x)
        {
            if (Document.Workspace.HaveFile("材料费扣除文件明细表", "*.xml", x + ".xml"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks for x.xml in the 配合费扣除文件明细表 folder only.
        /// </summary>
        private bool IsHaveProjectPqf(string x)
        {
            if (Document.Workspace.HaveFile("配合费扣除文件明细表", "*.xml", x + ".xml"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, so Close is not called here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the file control above a read-only tips box, with OK and Cancel anchored
        /// bottom-right, and wires the two button handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.xxjFilesControl1 = new XxjFilesControl();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbTips = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // xxjFilesControl1
            // 
            this.xxjFilesControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.xxjFilesControl1.Location = new System.Drawing.Point(12, 12);
            this.xxjFilesControl1.Name = "xxjFilesControl1";
            this.xxjFilesControl1.Size = new System.Drawing.Size(760, 420);
            this.xxjFilesControl1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 444);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "提示：";
            // 
            // tbTips
            // 
            this.tbTips.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbTips.Location = new System.Drawing.Point(12, 462);
            this.tbTips.Multiline = true;
            this.tbTips.Name = "tbTips";
            this.tbTips.ReadOnly = true;
            this.tbTips.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTips.Size = new System.Drawing.Size(760, 54);
            this.tbTips.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(616, 526);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(697, 526);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // NoXXJ2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbTips);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.xxjFilesControl1);
            this.Name = "NoXXJ2";
            this.Text = "信息价检查";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
