using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.Framework.FileRecycle;
using RaldaZa.QD2013.Commons.SYS;
using RaldaZa.QD2013.Commons.Tool;
using RaldaZa.QD2013.LocalModel;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.DAFM;
using RaldaZa.Framework.UIBase.Operate;
using RaldaZa.Framework.UIBase.XtraForms;
using RaldaZa.Framework.UIBase.XtraForms.GC;
using RaldaZa.Framework.UIBase.XtraForms.JfLoadSelect;
using Interop = RaldaZa.QD2013.Model.Interop;
using System.Collections.Generic;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class ProjectPriceInfoFrm : Form
    {

        /// <summary>
        /// Holds the active document workspace; it is read in the constructor before anything
        /// assigns it.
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
        /// The setter trims the value, so a null assignment throws.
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

            
                this.Owner = AppMainForm.Instance;
                Text = AuthModel2.Instance.GetDisplayNameByWndID(ConstSys.ProjectPriceData_Text);

                //工程信息
                tbxProjectName.Text = m_Workspace.Explorer.Detail.ActiveFile.Text;

                // An empty stored basis ticks the default checkbox, which in turn clears and
                // disables the text box.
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
            switch (m_Workspace.ProjectInfo.BmType)
            {
                case BmType.Package:
                case BmType.Engineering:
                case BmType.Project:
                    {

                        this.Text = AuthModel2.Instance.GetDisplayNameByWndID(ConstSys.ProjectPriceData_Text);
                        //工程信息
                        tbxProjectName.Text = Path.GetFileNameWithoutExtension(m_Workspace.ProjectInfo.Text);
                        //屏蔽了窗体另一种地方就不能进入编辑状态
                        this.Text = AuthModel2.Instance.GetDisplayNameByWndID(ConstSys.ProjectPriceData_Text);

                        // Packages keep the caption and file name only; the price-basis panel is
                        // set up for the other types.
                        if (m_Workspace.ProjectInfo.BmType == BmType.Package)
                        {
                            return;
                        }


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
            // The project file is closed and its calculation files are reset to zero first;
            // according to the note below, the data does not refresh otherwise.
            ProjectPriceControl.Instance.TableApproach.Drop关闭文件(m_Workspace.ProjectInfo);
            //这个方法,要清空工程的计算文件才能刷新其数据
            Base1EngineeringControl.Instance.FileBuiltApproach.BuildZero(m_Workspace.ProjectInfo);

            SetLabelText("项目进度：开始计价");
            //计价信息要保存起来
            var tb = Base1EngineeringLoader.Instance.GetTable("BM_State");
            tb.Fill();
            // Row 0 of BM_State stores the default flag as "1" or "0", and row 1 stores the custom
            // basis text, which is empty when the default is used.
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
            panelMain.Visible = false;
            panelTexboxmsg.Visible = true;



            // The form is hidden before the calculation starts and is closed with OK only after
            // the calculation returns.
            this.ToInitializeComponent();
            SetLabelText("项目进度：计价完成");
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

                if (m_Workspace.ProjectInfo.BmType == BmType.Package)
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


            // Runs the budget check synchronously, using the examine type created from
            // ConstSys.GC_YSJc.
            using (ProcessWork wor = new ProcessWork(m_Workspace, ProcessWork.checkProject, ExaminationControl.Instance.CreateExamineType(ConstSys.GC_YSJc)))
            {
                wor.Start(true);

            }

        }
        #endregion


    }
}
