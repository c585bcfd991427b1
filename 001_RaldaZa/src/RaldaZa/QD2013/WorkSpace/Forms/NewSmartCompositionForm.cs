using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using RaldaZa.QD2013.Business;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.组价;
using RaldaZa.QD2013.Utils;

using RaldaZa.Framework.Core;
using Newtonsoft.Json;

using RaldaZa.QD2013.QDBusiness.Utils;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class NewSmartCompositionForm : Form
    {

        IDocumentWorkspace workspace;

        bool isAddDe;
        bool isAddKzjCl = false;
        bool isFsQdZhdj;
        bool isBzxGrhz;
        bool isApplyHs = false;
        bool isCtDe;
        string numberOfOneQdText;
        bool isStageTwo;
        string pageSizeText;
        string invalidPercentText;
        string numberLimitText;
        bool isAIDiff;
        bool IsDebugVer;
        Dictionary<bool, string> countTextDict;
        List<RadioButton> DeXsRadioBtnList;
        List<RadioButton> HlXsRadioBtnList;
        int selectionStart;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbnEnterpriseData;
        private System.Windows.Forms.RadioButton rbnComposeData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbnFxgc;
        private System.Windows.Forms.RadioButton rbnDwgc;
        private System.Windows.Forms.RadioButton rbnDxgc;
        private System.Windows.Forms.RadioButton rbnDocument;
        private System.Windows.Forms.RadioButton rbnAllQd;
        private System.Windows.Forms.RadioButton rbnWzjQd;
        private System.Windows.Forms.Button btnSetting;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEdit1;
        private RaldaZa.QD2013.WorkSpace.Controls.UCTrackBar ucTrackBar1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button btnExpall;
        private System.Windows.Forms.Panel panTz;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton rbtNoMixedUp;
        private System.Windows.Forms.RadioButton rbtDoMixedUp;
        private System.Windows.Forms.CheckBox chkChangeKzjcl;
        private System.Windows.Forms.CheckBox chkDeSort;
        private System.Windows.Forms.CheckBox chkBcDebh;
        private System.Windows.Forms.CheckBox chkReplaceDe;
        private System.Windows.Forms.CheckBox chkHlXs;
        private System.Windows.Forms.CheckBox chkDeGclXs;
        private System.Windows.Forms.CheckBox chkDeMerge;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox8;
        private DevExpress.XtraEditors.SpinEdit txtDeXsEnd;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SpinEdit txtDeXsBegin;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.GroupBox groupBox14;
        private DevExpress.XtraEditors.SpinEdit txtHlXsEnd;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.SpinEdit txtHlXsBegin;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton10;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton rbtExactMatch;
        private System.Windows.Forms.RadioButton rbtBroadMatch;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.CheckBox chkSetZjfs;
        private System.Windows.Forms.CheckBox ckbRandomOnly;
        private System.Windows.Forms.CheckBox chkRecodeClbh;
        private System.Windows.Forms.CheckBox chkChangeHsjl;

        public IDocumentWorkspace Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }

        public bool IsAddDe
        {
            get { return isAddDe; }
            set { isAddDe = value; }
        }

        //将控制计算项加入一键组价

        public bool IsAddKzjCl
        {
            get { return isAddKzjCl; }
            set { isAddKzjCl = value; }
        }

        public bool IsFsQdZhdj
        {
            get { return isFsQdZhdj; }
            set { isFsQdZhdj = value; }
        }

        public bool IsBzxGrhz
        {
            get { return isBzxGrhz; }
            set { isBzxGrhz = value; }
        }
        public bool IsApplyHs
        {
            get { return isApplyHs; }
            set { isApplyHs = value; }
        }

        public bool IsCtDe
        {
            get { return isCtDe; }
            set { isCtDe = value; }
        }
        public string NumberOfOneQdText
        {
            get { return numberOfOneQdText; }
            set { numberOfOneQdText = value; }
        }

        public bool IsStageTwo
        {
            get { return isStageTwo; }
            set { isStageTwo = value; }
        }


        public string PageSizeText
        {
            get { return pageSizeText; }
            set { pageSizeText = value; }
        }
        public string InvalidPercentText
        {
            get { return invalidPercentText; }
            set { invalidPercentText = value; }
        }
        public string NumberLimitText
        {
            get { return numberLimitText; }
            set { numberLimitText = value; }
        }

        public bool IsCover
        {
            get { return ConfigurationUtil.GetAppSettingValueByDefault("自动覆盖", "0") == "1"; }
        }


        public bool IsAIDiff
        {
            get { return isAIDiff; }
            set { isAIDiff = value; }
        }

        public bool OnlyEmpty
        {
            get { return ckbRandomOnly.Checked; }
        }

        public NewSmartCompositionForm(IDocumentWorkspace _documentWorkspace)
        {
            InitializeComponent();

#if DEBUG
            this.btnStart.Visible = true;
            IsDebugVer = true;
#else
            this.btnStart.Visible = false;
#endif

            this.Workspace = _documentWorkspace;

            countTextDict = new Dictionary<bool, string>
            {
                {false,"按定额正负偏差值控制"},
                {true,"按整体正负偏差值控制"}
            };

            IsAIDiff = ConfigurationUtil.GetAppSettingValueByDefault("智能价格匹配策略","1") =="1";

            InitRandom();

        }

        void InitRandom()
        {
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
        }

        private void rbnComposeData_CheckedChanged(object sender, EventArgs e)
        {
        }

        //测试数据用
        private void btnStart_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private DisruptionGcPara GetDisruptParas()
        {
            var para = new DisruptionGcPara();

            para.IsAddDe = IsAddDe;
            para.IsAddKzjCl = IsAddKzjCl;
            para.IsFsQdZhdj = IsFsQdZhdj;

            para.IsBzxGrhz = IsBzxGrhz;
            para.IsApplyHs = IsApplyHs;
            para.IsCtDe = IsCtDe;

            para.IntNumberOfOneQd = 0;

            int.TryParse(NumberOfOneQdText, out var intNumberOfOneQd__);
            para.IntNumberOfOneQd = intNumberOfOneQd__;

            para.IsStageTwo = IsStageTwo;

            if (Workspace.Document.IsComplexDocument)
            {
                try
                {
                    double.TryParse(PageSizeText, out var pageSize);

                    para.PageSize = pageSize;
                }
                catch (Exception exc)
                {
                    WinformMsg.ExceptionMessageBox(exc.ToString(), exc.Message);
                }
            }
            else
            {
                para.PageSize = 5;
            }

            int.TryParse(InvalidPercentText, out var invalidpercnet);
            para.InvalidPercent = invalidpercnet;

            int.TryParse(NumberLimitText, out var numberlimit);
            para.NumberLimit = numberlimit;

            para.DataSource = (CompositionDataSource)GetMatchMode();

            para.DataSource = para.DataSource == CompositionDataSource.EnterpriseJmQdDe ? CompositionDataSource.AIEnterpriseJmQdDe : para.DataSource;

            para.IsCover = IsCover;
            para.IsAIDiff = IsAIDiff;

            para.IsRecodeClbh = chkRecodeClbh.Checked;
            para.OnlyEmpty = ckbRandomOnly.Checked;

            return para;
        }

        private float GetMatchMode()
        {
            foreach (var control in this.panel1.Controls)
            {
                if (control is RadioButton)
                {
                    var rb = control as RadioButton;

                    if (rb.Checked && rb.Tag is OptionalParam && ((OptionalParam)rb.Tag).Key == "CompositionDataSource")
                    {
                        var value = ((OptionalParam)rb.Tag).Value;

                        return (float)Convert.ToDouble(value);
                    }
                }
            }

            return -1;
        }

        private QueryResult DoQuery(GroupPara groupPara)
        {
            var groupHelper = new GroupHelper(this.Workspace);

            return groupHelper.DoQuery(groupPara, DisruptionGcHelper.GetDuplicatedXmList(GetDisruptParas()));
        }

        private void NewSmartCompositionForm_Shown(object sender, EventArgs e)
        {

        }

        private void checkedComboBoxEdit1_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
        }

        private void checkedComboBoxEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if (!this.Created) return;

            bool isLimitFeatuer = ConfigurationUtil.GetAppSettingValueByDefault("isLimitFeatuer", "False") == "True";
            if (isLimitFeatuer)
            {
                var text = checkedComboBoxEdit1.Text;

                if (text.StartsWith("高级-") || text.StartsWith("高级+"))
                {
                    checkedComboBoxEdit1.EditValue = "初级";
                }
                return;
            }

            ExpandStateUtils.ResetExpandStateControl(panTz, (c) => c is CheckBox && (c as CheckBox).Checked == true);
        }

        private void btnExpall_Click(object sender, EventArgs e)
        {
            var expandState = btnExpall.Text != "收起条件";

            if (expandState == true)
            {
                TreeListUtils.ExpandAll(this.panTz);

                btnExpall.Text = "收起条件";
            }
            else
            {
                TreeListUtils.CollapseAll(this.panTz);

                btnExpall.Text = "展开条件";

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbnEnterpriseData = new System.Windows.Forms.RadioButton();
            this.rbnComposeData = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnStart = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbnFxgc = new System.Windows.Forms.RadioButton();
            this.rbnDwgc = new System.Windows.Forms.RadioButton();
            this.rbnDxgc = new System.Windows.Forms.RadioButton();
            this.rbnDocument = new System.Windows.Forms.RadioButton();
            this.rbnAllQd = new System.Windows.Forms.RadioButton();
            this.rbnWzjQd = new System.Windows.Forms.RadioButton();
            this.btnSetting = new System.Windows.Forms.Button();
            this.checkedComboBoxEdit1 = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.ucTrackBar1 = new RaldaZa.QD2013.WorkSpace.Controls.UCTrackBar();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnExpall = new System.Windows.Forms.Button();
            this.panTz = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbtNoMixedUp = new System.Windows.Forms.RadioButton();
            this.rbtDoMixedUp = new System.Windows.Forms.RadioButton();
            this.chkChangeKzjcl = new System.Windows.Forms.CheckBox();
            this.chkDeSort = new System.Windows.Forms.CheckBox();
            this.chkBcDebh = new System.Windows.Forms.CheckBox();
            this.chkReplaceDe = new System.Windows.Forms.CheckBox();
            this.chkHlXs = new System.Windows.Forms.CheckBox();
            this.chkDeGclXs = new System.Windows.Forms.CheckBox();
            this.chkDeMerge = new System.Windows.Forms.CheckBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txtDeXsEnd = new DevExpress.XtraEditors.SpinEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDeXsBegin = new DevExpress.XtraEditors.SpinEdit();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.txtHlXsEnd = new DevExpress.XtraEditors.SpinEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.txtHlXsBegin = new DevExpress.XtraEditors.SpinEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rbtExactMatch = new System.Windows.Forms.RadioButton();
            this.rbtBroadMatch = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.chkSetZjfs = new System.Windows.Forms.CheckBox();
            this.ckbRandomOnly = new System.Windows.Forms.CheckBox();
            this.chkRecodeClbh = new System.Windows.Forms.CheckBox();
            this.chkChangeHsjl = new System.Windows.Forms.CheckBox();

            this.rbnComposeData.CheckedChanged += new System.EventHandler(this.rbnComposeData_CheckedChanged);
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            this.checkedComboBoxEdit1.EditValueChanged += new System.EventHandler(this.checkedComboBoxEdit1_EditValueChanged);
            this.checkedComboBoxEdit1.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.checkedComboBoxEdit1_EditValueChanging);
            this.btnExpall.Click += new System.EventHandler(this.btnExpall_Click);
            this.Shown += new System.EventHandler(this.NewSmartCompositionForm_Shown);

            // 数据来源
            this.label1.Text = "数据来源";
            this.label1.SetBounds(12, 12, 80, 20);
            this.rbnComposeData.Text = "个人组价数据";
            this.rbnComposeData.Checked = true;
            this.rbnComposeData.Tag = new OptionalParam { Key = "CompositionDataSource", Value = (int)CompositionDataSource.Compose };
            this.rbnComposeData.SetBounds(0, 0, 120, 22);
            this.rbnEnterpriseData.Text = "企业数据";
            this.rbnEnterpriseData.Tag = new OptionalParam { Key = "CompositionDataSource", Value = (int)CompositionDataSource.EnterpriseJmQdDe };
            this.rbnEnterpriseData.SetBounds(130, 0, 120, 22);
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbnComposeData, this.rbnEnterpriseData });
            this.panel1.SetBounds(100, 10, 380, 24);
            // 组价范围
            this.groupBox2.Text = "组价范围";
            this.rbnWzjQd.Text = "未组价清单";
            this.rbnWzjQd.Checked = true;
            this.rbnWzjQd.SetBounds(10, 20, 110, 22);
            this.rbnAllQd.Text = "全部清单";
            this.rbnAllQd.SetBounds(130, 20, 110, 22);
            this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbnWzjQd, this.rbnAllQd });
            this.groupBox2.SetBounds(12, 44, 470, 52);
            // 匹配方式
            this.rbtExactMatch.Text = "精确匹配";
            this.rbtExactMatch.Checked = true;
            this.rbtExactMatch.SetBounds(0, 0, 110, 22);
            this.rbtBroadMatch.Text = "模糊匹配";
            this.rbtBroadMatch.SetBounds(120, 0, 110, 22);
            this.panel6.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbtExactMatch, this.rbtBroadMatch });
            this.panel6.SetBounds(12, 104, 470, 24);
            this.ckbRandomOnly.Text = "仅组价空清单";
            this.ckbRandomOnly.Checked = true;
            this.ckbRandomOnly.SetBounds(12, 134, 150, 22);
            this.chkRecodeClbh.Text = "重新编码材料";
            this.chkRecodeClbh.SetBounds(170, 134, 150, 22);
            this.ucTrackBar1.SetBounds(12, 162, 470, 30);
            this.btnSetting.Text = "设置";
            this.btnSetting.SetBounds(300, 204, 85, 26);
            this.btnStart.Text = "开始组价";
            this.btnStart.SetBounds(397, 204, 85, 26);
            this.ClientSize = new System.Drawing.Size(494, 242);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.panel1, this.groupBox2, this.panel6,
                this.ckbRandomOnly, this.chkRecodeClbh, this.ucTrackBar1, this.btnSetting, this.btnStart });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Text = "智能组价";
        }

        /// <summary>The options picked in the window.</summary>
        public DisruptionGcPara Params
        {
            get { return GetDisruptParas(); }
        }

        /// <summary>Only bill items without rations are priced (组价范围 未组价清单).</summary>
        public bool OnlyWzjQd
        {
            get { return rbnWzjQd.Checked; }
        }

        /// <summary>The bill item's full code must match (精确匹配).</summary>
        public bool ExactMatch
        {
            get { return rbtExactMatch.Checked; }
        }

    }
}
