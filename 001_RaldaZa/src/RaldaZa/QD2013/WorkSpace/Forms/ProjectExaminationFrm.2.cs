/*
 * Runs the project check from a window. The user sets the check options; the OK handler opens a
 * transaction, runs the check as a ProcessWork, commits, and rebuilds the result tree from the
 * workspace's examination tree, then reports whether anything was found. For package files it then
 * calls ProjectExaminationFormApproach for a long series of named checks, and if any returned
 * count is non-zero it verifies the individual fee rates. Load restores the options from
 * AppConfig; for a package it runs btnExam at once and binds the tree, and for other types it
 * shows the button panel instead. The package-change value box converts between two number forms
 * when the convert type moves between the first three entries and the rest.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.DAFM;
using RaldaZa.UIControl;
using RaldaZa.UIControl.ControlValidators.Validator;
using RaldaZa.Framework.UIBase.Forms;
using RaldaZa.Framework.UIBase.XtraForms.GC;
using RaldaZa.QD2013.Commons.SYS;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class ProjectExaminationFrm : Form
    {
        /// <summary>
        /// Workspace whose project type, file state and examination tree drive the constructor,
        /// Load and the OK handler.
        /// </summary>
        private IDocumentWorkspace m_Workspace;


        private IContainer components;
        private Label label5;
        private ComboBox cmbPackageChangeDateConvertType;
        private Label label17;
        private TextBoxEx tbxPackageChangeValue;
        private GroupBox groupBox1;
        private GroupBox groupBox5;
        private GroupBox groupBox4;
        private RadioButton rd1Simples;
        private RadioButton rdTopSimple;
        private RadioButton rd2Group;
        private RadioButton rd1Group;
        private CheckBox cbxIgnoreSixChart;
        private RadioButton rdAllRecord;
        private RadioButton rdNotSaveRecord;
        private CheckBox cbIgnoreCalculate;
        private CheckBox cbIgnoreRepeatError;
        private ButtonEx btbtnOk;
        private cxTreeList treeListNodes;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private TreeListColumn treeListColumn5;
        private TreeListColumn treeListColumn6;
        private TreeListColumn treeListColumn7;
        private TreeListBand treeListBand1;
        private TreeListBand treeListBand2;
        private TreeListBand treeListBand3;
        private TreeListBand treeListBand4;
        private TreeListBand treeListBand5;
        private TreeListBand treeListBand6;
        private TreeListBand treeListBand7;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private Panel panelBtn;
        /// <summary>
        /// Backing field for Instance; it is replaced whenever the held form is null, disposing or
        /// disposed.
        /// </summary>
        private static ProjectExaminationFrm _instance;

        public static ProjectExaminationFrm Instance
        {
            get
            {
                // A closed modeless form is disposed and cannot be shown again, so a fresh one is
                // built instead of handing back the dead instance.
                if (_instance == null || _instance.Disposing || _instance.IsDisposed)
                {
                    _instance = new ProjectExaminationFrm();
                    // Show is called only when the form is created, so a caller who gets an
                    // already live instance receives it as is, without it being shown or brought
                    // forward again.
                    _instance.Show();
                }
                return _instance;
            }
        }

        public ProjectExaminationFrm()
        {
            DoubleBuffered = true;
            InitializeComponent();

            string btnName = "6.1 工程检查";
            // The title comes from the window-ID display-name lookup; Load sets it again from
            // ConstSys.GCJCWindow, so the Load value is the one that stays.
            this.Text = AuthModel2.Instance.GetDisplayNameByWndID(btnName);

          // Everything below, including the option setup, runs only when m_Workspace is already
          // set at this point.
          if (m_Workspace != null)
          {
               
            //判断文件类型
            switch (m_Workspace.ProjectInfo.BmType)
            {
                // Only package, engineering and project files are checked for a failed conversion;
                // other types go straight on to the option setup.
                case BmType.Package:
                case BmType.Engineering:
                case BmType.Project:
                    {

                        //判断文件状态
                        switch (m_Workspace.ProjectInfo.FileStatus)
                        {
                            // Either failed-conversion state shows an error and returns, so the
                            // constructor exits before the options below are set.
                            case GCFileState.ConvertNewPackage:
                            case GCFileState.ConvertNewTextError:
                                {
                                    MessageWorkFrm.ShowMessageFrom("转换结果未通过检查，不能进行相关操作！", MessageState.Error);
                                    return;
                                }
                        }

                        break;
                    }
            }


       
            #region 将QD2013 工程检查功能中 忽略6位代码重复 复制到了 导出excel 功能中
            // The two record-range radio buttons are hidden, and the repeat-error check box starts
            // from the stored IgnoreRepeatError option, which the OK handler writes back.
            this.rdAllRecord.Visible = rdNotSaveRecord.Visible = false;
            var ignoreRepeatError = AppConfig.Instance.OptionSetting.IgnoreRepeatError;
            cbIgnoreRepeatError.Checked = ignoreRepeatError.Enable;//忽略6位代码重复
            #endregion

          }
        }

        protected override void OnClosed(EventArgs e)
        {

            base.OnClosed(e);
        }

        #region 窗体代码

        /// <summary>
        /// Closing a modeless form disposes it, so the next use of Instance builds a new window.
        /// </summary>
        private void m_CancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

     
        private void checkpackagechange_CheckedChanged(object sender, EventArgs e)
        {
            // Both package-change inputs follow the check box together, so one is never enabled
            // without the other.
            if (this.ischeckpackagechange.Checked == true)
            {
                tbxPackageChangeValue.Enabled = cmbPackageChangeDateConvertType.Enabled = true;
            }
            else
            {
                tbxPackageChangeValue.Enabled = cmbPackageChangeDateConvertType.Enabled = false;
            }
        }

        private void cmbPackageChangeDateConvertType_SelectedIndexChanged(object sender, EventArgs e)
        {
            decimal value;
            MathUtil.TryParse(this.tbxPackageChangeValue.Text, out value);
            //在第3、4个类之前的部分
            bool currentDirectionToDecimal = this.cmbPackageChangeDateConvertType.SelectedIndex <= 2;

            // Entries 0 to 2 count as the decimal direction and entries 3 onward as the other
            // direction. The value is converted only when the selection crosses between these two
            // groups, so moving within a group keeps the text as typed.
            if (currentDirectionToDecimal != this.lastChangeDirectionFromNumberToDecimal)
            {
                if (currentDirectionToDecimal)
                {
                    // Keeps the whole part and adds the reciprocal truncated to one decimal. For
                    // example, 4 gives 4 + Floor(2.5)/10 = 4.2, and 5 gives 5 + 0.2 = 5.2.
                    value = Math.Floor(value) + Math.Floor(1.0M / value * 10) / 10M;
                }
                else
                {
                    // Rounds to one decimal using decimal's default banker's rounding, then
                    // truncates. For example, 4.26 gives 4.3, and 4.25 gives 4.2.
                    value = Math.Floor(Math.Round(value, 1) * 10) / 10;
                }
            }
            // Remembered so that the next selection change knows which group the current text
            // belongs to.
            this.lastChangeDirectionFromNumberToDecimal = currentDirectionToDecimal;
            this.tbxPackageChangeValue.Text = value.ToString();
        }

        private void ProjectExaminationWindow_Load(object sender, EventArgs e)
        {
            this.Text = AuthModel2.Instance.GetDisplayNameByWndID(ConstSys.GCJCWindow);
            // The options are restored from AppConfig: the six-character check box, the package
            // conversion standard text, and the convert-type index, which is the stored enum value
            // cast to a combo position.
            this.cbxIgnoreSixChart.Checked = AppConfig.Instance.ApplicationConfig.cbIgnoreSixChart;

            if (tbxPackageChangeValue != null)
            {
                this.tbxPackageChangeValue.Text = AppConfig.Instance.ApplicationConfig.CheckParameters.PackageConvertStandard;
            }

            cmbPackageChangeDateConvertType.SelectedIndex = (int)AppConfig.Instance.ApplicationConfig.CheckPackage.IntoCheckDateConvertWay;

            // A package is checked at once on load and its tree is bound here; every other type
            // waits for the user through the button panel.
            if (m_Workspace.ProjectInfo.BmType == BmType.Package)
            {
                this.btnExam(null, null);
                // The workspace tree is cleared after btnExam and before the check states are
                // synchronized and a new ExaminationLoader is bound to treeListNodes.
                this.m_Workspace.GetExaminationTree().Clear();


                TreeListView.SynchronizeCheckStateInTreeView(this.m_Workspace.GetExaminationTree().TreeView);
                this.treeListNodes.SetDataSource(new ExaminationLoader(this.m_Workspace));
            }
            else
            {
                this.panelBtn.Visible = true;
            }
        }
        #endregion

        #region 工程检查
        /// <summary>
        /// 工程检查
        /// </summary>
        private void btbtnOk_Click(object sender, EventArgs e)
        {

            // The check box value is written to the shared option before the check starts, so it
            // is kept in AppConfig whatever the outcome below.
            AppConfig.Instance.OptionSetting.IgnoreRepeatError.Enable = cbIgnoreRepeatError.Checked;
            {
                // The same ControlRadioValue method is also handed to ProcessWork below as a
                // delegate.
                this.ControlRadioValue(true);   //获取各个参数
                #region 启用事务处理
                // If the transaction cannot start, KeyResult becomes Cancel and the handler
                // returns before any check, commit or verification.
                if (!Base1EngineeringLoader.Instance.TransactionStart(m_Workspace.ProjectInfo))
                {
                    this.KeyResult = DataResult.Cancel;
                    MessageWorkFrm.ShowMessageFrom(ConstSys.GC_ZhgcjcD);
                    return;
                }
                #endregion

                // The ProcessWork is disposed when the using block ends, before the commit. The
                // form is closed right after Start(true) returns, and the rest of the handler
                // still runs on the closed form.
                using (ProcessWork wor = new ProcessWork(m_Workspace, ProcessWork.checkProject, this.ExamineType, this.ControlRadioValue, OutputSet))
                {

                    wor.Start(true);
                    this.Close();
                }

                // Ends the transaction opened above, after the work has been disposed.
                Base1EngineeringLoader.Instance.TransactionCommit();              //事务提交


                HWGCTreeLoader instance = this.m_Workspace.GetExaminationTree();
                // The tree control is rebuilt from the workspace's examination tree so that it
                // shows the results of this run.
                this.treeListNodes.SynchronizeDataSourceToTreeNodes(instance);


                // With nothing selected, the first root node is selected; this indexes Nodes[0],
                // so the tree must hold at least one node at this point.
                if (treeListNodes.TView.SelectedNode == null)
                {
                    treeListNodes.TView.SelectedNode = treeListNodes.TView.Nodes[0];
                }
                TreeListView.SynchronizeCheckStateInTreeView(this.m_Workspace.GetExaminationTree().TreeView);

                // An empty result tree means no errors: KeyResult becomes YES and an OK message is
                // shown. Otherwise the warning text depends on the IsBigPrice setting, and
                // KeyResult is left unchanged.
                if (instance.Count == 0)
                {
                    this.KeyResult = DataResult.YES;
                    MessageWorkFrm.ShowMessageFrom(GlobalMessages.NoError, MessageState.OK);
                }
                else
                {
                    MessageWorkFrm.ShowMessageFrom(AppConfig.Instance.WindowContent.FileChecking.IsBigPrice ? GlobalMessages.ProjectExaminationErrorExist1 : GlobalMessages.ProjectExaminationErrorExist2, MessageState.Warning);
                }

            }

            //验证
            var key = this.m_Workspace.ProjectInfo.HmId;
            // a, b and len take the out values of the calls below. Each call overwrites the ones
            // it writes, so only the last write to each variable counts.
            var len = 0;
            var a = 0;
            var b = 0;
            if (m_Workspace.ProjectInfo.BmType == BmType.Package)
            {
                var tb = ProjectInfoBaseController.Instance.TableApproach;

                // Each check name is mapped to its column name through OutputSet.FuWColumns before
                // the call.
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["主表全部序号重复"], out a, out b);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["费率不一致"], out a, out len);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["安措费没计算"], out a, out b);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["文本顺序错误"], out a, out b);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["重复编码"], out len, out b);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["计算公式驳回"], out len, out b);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["合价驳回"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["漏项疑问"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["标准含量错误"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["定额小数位数错误"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["电费1"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["水费1"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["安措费1次"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["预算包合计"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["水电费2次"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["检查管理费"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["VAT安全生产文明施工费修改"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["安全生产文明施工费修改"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["隐藏文本到非负"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["取费范围选择"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["养老保险费，失业保险费系数错误"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["降效金额修改"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["单价列表金额错误"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["任务量与合价为零"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["养老保险费，失业保险费标准错误"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["高级、中级职称人工费"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["VAT养老保险费失业保险费1"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["个人缴存公积金公式修改"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["养老保险费，失业保险费系数修改"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["工程数量小数位数错误"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["各项保险费修改"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["其他检查项错误"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["风险金额修改"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["VAT检查管理费小型施工机械使用费1"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["预算包之间的重复和缺漏"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["风险金额计算"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["高级职称人工费vat"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["低级职称人工费"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["VAT养老保险费失业保险费机"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["间接费检查"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["VAT安全生产标准"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["5%ab类费率修改"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["低级职称人工费2"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["计价时限检查"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["中级职称人工费"], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["商品混凝土分摊设置"], out len, out a);

                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns["计价条件过时"], out len, out a);

                // From this call through the 高中低人工费 call, the check name is passed as is rather
                // than looked up in FuWColumns.
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "家庭设施使用费", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "发包人分包专项费", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "汽车试验费修改", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "保洁费", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "绿化费修改", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "专用工具使用费修改", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "降效量错误", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "圆钢合价小数位数错误", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "场外运输费修改", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "商品混凝土分摊", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "供应商承包的甲供材1次", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "材料无价格", out a, out len);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "差旅交通费错误", out a, out len);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "工程排污费", out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, "高中低人工费", out a, out len);
                // The last three calls look up their names through ConstSys keys.
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns[ConstSys.Gc_Table_KgQs], out len, out a);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns[ConstSys.Gc_Table_WgWsXm], out a, out len);
                ProjectInfoBaseController.Instance.ProjectExaminationFormApproach(key, OutputSet.FuWColumns[ConstSys.Gc_Table_SyqyFw], out a, out len);
            }
            // b holds the second out of the 计算公式驳回 call, the last call that writes b, while a and
            // len hold the outs of the final call. For non-package files all three stay 0, so the
            // fee-rate verification is skipped.
            if (a != 0 || b != 0 || len != 0)
            {
                ProjectInfoBaseController.Instance.VerifyIndividualFeeRateValue();
            }

        }


        #endregion
    }
}
