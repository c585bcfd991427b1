/*
 * Lets the user set the pricing basis of the active project and run the price calculation. The
 * constructor and Load fill in the project name and restore the basis text from AppConfig,
 * checking the default-basis box when that text is empty; checking the box clears and disables the
 * text box. The calculate button resets the project's calculation files, saves the choice into the
 * BM_State table, swaps the input panel for a progress label, runs the calculation through
 * ToInitializeComponent, and ends the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.Framework.FileRecycle;
using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class ProjectPriceInfoFrm : Form
    {

        /// <summary>
        /// Holds the active document workspace, taken when the form is made.
        /// </summary>
        private IDocumentWorkspace m_Workspace; //项目属性

        private Thread threadMyReal;

        private IContainer components;
        private Label label1;
        private TextBox tbxProjectName;
        private Label label2;
        private Panel panelMain;
        private Panel panelTexboxmsg;
        private Label label3;
        private TextBox tbxPriceInfo;
        private Panel panelTop;
        private Button btnOk;
        private Button btnCancel;
        private CheckBox checkPriceInfo;


        /// <summary>
        /// Reads and writes the read-only project name box; the setter trims the value first.
        /// </summary>
        public string Texps
        {
            get { return this.tbxProjectName.Text; }
            set { this.tbxProjectName.Text = value.Trim(); }
        }

        public ProjectPriceInfoFrm()
        {
            DoubleBuffered = true;
            InitializeComponent();
            // Bound to whichever document is active when the form is built; nothing here changes
            // it afterwards.
            m_Workspace = Global.AppWorkspace.ActiveDocumentWorkspace;

            
                this.Owner = Global.AppWorkspace;
                Text = AuthModel2.Instance.GetDisplayNameByWndID(ConstSys.ProjectPriceData_Text);

                //工程信息
                tbxProjectName.Text = m_Workspace.GetFriendlyName();

                // Setting Checked to true runs checkPriceInfo_CheckedChanged, which empties the
                // text box, so the stored basis is written into it afterwards. With an empty
                // stored basis, the box stays empty and disabled.
                if (AppConfig.Instance.WindowContent.Compose.BasisInfoOfProjectPrice.Equals(string.Empty))
                {
                    checkPriceInfo.Checked = true;
                }
                else checkPriceInfo.Checked = false;
                tbxPriceInfo.Text = AppConfig.Instance.WindowContent.Compose.BasisInfoOfProjectPrice;
            
           
        }

        protected override void OnClosed(EventArgs e)
        {

            base.OnClosed(e);

        }
        /// <summary>
        /// Progress text goes to label4, which sits on the progress panel shown during the
        /// calculation.
        /// </summary>
        private void SetLabelText(string LabelText)
        {
            label4.Text = LabelText;
        }
        #region 关闭此窗体
        private void btnCancel_Click(object sender, EventArgs e)
        {

            Close();
        }

        #endregion
        #region 选择定额
        private void btnDingE_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region 窗体代码
        private void checkPriceInfo_CheckedChanged(object sender, EventArgs e)
        {
            if (checkPriceInfo.Checked == true)
            {
                tbxPriceInfo.Text = string.Empty;
                tbxPriceInfo.Enabled = false;
            }
            else
            {
                tbxPriceInfo.Enabled = true;
            }
        }

        private void ProjectPriceInfoWindow_Load(object sender, EventArgs e)
        {
            //判断文件类型
            switch (m_Workspace.ProjectInfomation.BmType)
            {
                case BmType.Package:
                case BmType.Engineering:
                case BmType.Project:
                    {

                        this.Text = AuthModel2.Instance.GetDisplayNameByWndID(ConstSys.ProjectPriceData_Text);
                        //工程信息
                        tbxProjectName.Text = Path.GetFileNameWithoutExtension(m_Workspace.ProjectInfomation.Text);
                        //屏蔽了窗体另一种地方就不能进入编辑状态
                        this.Text = AuthModel2.Instance.GetDisplayNameByWndID(ConstSys.ProjectPriceData_Text);

                        // A package returns here, before the basis is restored and the panels are
                        // switched, so it keeps the state set by the constructor.
                        if (m_Workspace.ProjectInfomation.BmType == BmType.Package)
                        {
                            return;
                        }


                        // Other types repeat the constructor's restore of the basis, then show the
                        // input panel and hide the progress panel.
                        if (AppConfig.Instance.WindowContent.Compose.BasisInfoOfProjectPrice.Equals(string.Empty))
                        {
                            checkPriceInfo.Checked = true;
                        }
                        else checkPriceInfo.Checked = false;
                        tbxPriceInfo.Text = AppConfig.Instance.WindowContent.Compose.BasisInfoOfProjectPrice;

                        panelMain.Visible = true;
                        panelTexboxmsg.Visible = false;

                        break;
                    }


            }
        }

        #endregion

        #region 计算命令

        /// <summary>
        /// 预算包计算
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            ProjectPriceControl.Instance.TableApproach.Drop关闭文件(m_Workspace.ProjectInfomation);
            //这个方法,要清空工程的计算文件才能刷新其数据
            Base1EngineeringControl.Instance.FileBuiltApproach.BuildZero(m_Workspace.ProjectInfomation);

            SetLabelText("项目进度：开始计价");
            //计价信息要保存起来
            var tb = Base1EngineeringLoader.Instance.GetTable("BM_State");
            // BM_State is filled first. Data[0] then gets "1" with an empty Data[1] when the
            // default basis is used, or "0" with the typed text, and the table is saved.
            tb.Fill();
            if (checkPriceInfo.Checked == true)
            {
                tb.Data[0] = "1";
                tb.Data[1] = string.Empty;
                tbxPriceInfo.Text = string.Empty;
            }
            else
            {
                tb.Data[0] = "0";
                tb.Data[1] = tbxPriceInfo.Text;
            }

            tb.Save();
            //设置窗体不可见
            this.Visible = false;
            // The input panel gives way to the progress label before ToInitializeComponent runs
            // the calculation.
            panelMain.Visible = false;
            panelTexboxmsg.Visible = true;



            this.ToInitializeComponent();
            SetLabelText("项目进度：计价完成");
            // OK is set only after the calculation returns. ToInitializeComponent catches its own
            // exceptions, so this line is reached even when the calculation failed.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 预算包计算
        /// </summary>
        private void ToInitializeComponent()
        {

            try
            {
                ProcessWorkInfo workInfo = new ProcessWorkInfo
                {
                    Workspace = m_Workspace,
                    Starter = StarterKey.ProjectPriceCalc,

                };


                using (ProcessWork processWork = new ProcessWork(workInfo))
                {
                    processWork.Start();
                }

                if (m_Workspace.ProjectInfomation.BmType == BmType.Package)
                {

                    var ismaterial = Base1EngineeringLoader.Instance.GetTable("Packg_AllMaterialSet");//材料
                    ismaterial.Fill();
                    var npackgEqs = Base1EngineeringLoader.Instance.GetTable("Packg_AllEqs");//机械
                    npackgEqs.Fill();//装载数据

                    #region 综合单价自然成本分析

                    using (ProcessWork processWork = new ProcessWork(workInfo))
                    {
                        List<string> zh = new List<string> { };
                        zh.Add("0");
                        processWork.Start(zh);
                    }

                    #endregion
                }

            }
            catch (Exception err)
            {
                ProcessWorkShow.CalculatePackageErrorCatch(err);
            }
        }

        #endregion


        #region 工程检查
        /// <summary>
        /// 预算检查
        /// </summary>
        private void btnPackageChangeCheck_Click(object sender, EventArgs e)
        {


            // Runs the budget check with the examine type built from ConstSys.GC_YSJc; the
            // ProcessWork is disposed once Start(true) returns.
            using (ProcessWork wor = new ProcessWork(m_Workspace, ProcessWork.checkProject, ExaminationControl.Instance.CreateExamineType(ConstSys.GC_YSJc)))
            {
                wor.Start(true);

            }

        }
        #endregion

        private Label label4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form: the name panel is on top, and the input panel and the progress panel
        /// both fill the rest, with only the input panel visible at first. The calculate and cancel
        /// buttons sit below, and the cancel button is also the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxProjectName = new System.Windows.Forms.TextBox();
            this.panelMain = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.checkPriceInfo = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxPriceInfo = new System.Windows.Forms.TextBox();
            this.panelTexboxmsg = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelTop.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelTexboxmsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.tbxProjectName);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(434, 40);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Text = "工程名称：";
            // 
            // tbxProjectName
            // 
            this.tbxProjectName.Location = new System.Drawing.Point(90, 10);
            this.tbxProjectName.Name = "tbxProjectName";
            this.tbxProjectName.ReadOnly = true;
            this.tbxProjectName.Size = new System.Drawing.Size(330, 21);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tbxPriceInfo);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.checkPriceInfo);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 8);
            this.label2.Name = "label2";
            this.label2.Text = "计价依据：";
            // 
            // checkPriceInfo
            // 
            this.checkPriceInfo.AutoSize = true;
            this.checkPriceInfo.Location = new System.Drawing.Point(90, 6);
            this.checkPriceInfo.Name = "checkPriceInfo";
            this.checkPriceInfo.Text = "使用默认计价依据";
            this.checkPriceInfo.CheckedChanged += new System.EventHandler(this.checkPriceInfo_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 34);
            this.label3.Name = "label3";
            this.label3.Text = "计价依据说明：";
            // 
            // tbxPriceInfo
            // 
            this.tbxPriceInfo.Location = new System.Drawing.Point(12, 54);
            this.tbxPriceInfo.Multiline = true;
            this.tbxPriceInfo.Name = "tbxPriceInfo";
            this.tbxPriceInfo.Size = new System.Drawing.Size(408, 90);
            // 
            // panelTexboxmsg
            // 
            this.panelTexboxmsg.Controls.Add(this.label4);
            this.panelTexboxmsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTexboxmsg.Name = "panelTexboxmsg";
            this.panelTexboxmsg.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 12);
            this.label4.Name = "label4";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(244, 204);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(84, 28);
            this.btnOk.Text = "计价";
            this.btnOk.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(338, 204);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 28);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ProjectPriceInfoFrm
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 240);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelTexboxmsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panelTop);
            this.Name = "ProjectPriceInfoFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.ProjectPriceInfoWindow_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelTexboxmsg.ResumeLayout(false);
            this.panelTexboxmsg.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
