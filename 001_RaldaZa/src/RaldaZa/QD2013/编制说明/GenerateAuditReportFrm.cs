/*
 * Collects report options in a dialog and, when OK is clicked, turns the workspace document into a
 * filled Word audit report. btnOk_Click calls SaveFile, which copies the bundled template over the
 * project's copy, has GenerateFile fill it, and then copies the result into the reportTmp folder.
 * GenerateFile calls Initial on the single shared AuditReportBuilder, sets _helper, and runs seven
 * section methods. Each section adds FieldContent entries to that builder and returns
 * GetMyContent, which GenerateFile adds back to the same builder before GenerateFileByCopy writes
 * the file. List data reaches the template as Json.NET text shaped {"source": [...]}, and
 * configured fields that a section does not fill get the text "无输出".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Interface;
using RaldaZa.QD2013.费用编辑.Forms.Shared;
using RaldaZa.UIControl;
using TemplateEngine.Docx;

namespace RaldaZa.QD2013.编制说明
{
    public partial class GenerateAuditReportFrm : Form
    {
        /// <summary>
        /// The only constructor. The workspace it receives is what every report section reads, and
        /// the form cannot do anything useful without it.
        /// </summary>
        public GenerateAuditReportFrm(IDocumentWorkspace workspace)
        {
            // InitializeComponent has to run before Init, because Init adds an item to cbxMb and
            // cbxMb is created here.
            InitializeComponent();
            // The workspace is stored before Init so that the field is already set for any code
            // that runs after construction.
            _workspace = workspace;
            Init();
        }

        /// <summary>
        /// Assigned once in the constructor and never replaced. The section generators read its
        /// Document, and it is also passed to DoucmentAudiReportHelper, to the builder's Initial
        /// and to NewReportForm.
        /// </summary>
        private IDocumentWorkspace _workspace;

        /// <summary>
        /// Returns the same instance as _reportBuilder, so content added under either name goes
        /// into one builder.
        /// </summary>
        private AuditReportBuilder MyReportBuilder { get { return _reportBuilder; } }

        /// <summary>
        /// Created together with the form and reused for every report generated while the form is
        /// open. GenerateFile calls Initial on it at the start of each run, before any section adds
        /// content.
        /// </summary>
        private AuditReportBuilder _reportBuilder = new AuditReportBuilder();

        /// <summary>
        /// Stays null until GenerateFile assigns it. ShowDwStr and WriteInTxt read it, so they only
        /// see a helper after a report run has started.
        /// </summary>
        private DoucmentAudiReportHelper _helper;

        /// <summary>
        /// Owns toolTip1, which is created with this container in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkCheckedValue;
        private System.Windows.Forms.CheckBox chkMc;
        private System.Windows.Forms.CheckBox chkDe;
        private System.Windows.Forms.CheckBox chkCheckedPercent;
        private System.Windows.Forms.CheckBox chkSqShSL;
        private System.Windows.Forms.CheckBox chkTz;
        private System.Windows.Forms.CheckBox chkBh;
        private System.Windows.Forms.CheckBox chkQd;
        private System.Windows.Forms.CheckBox chkShowDwgcCheckedValue;
        private System.Windows.Forms.CheckBox chkShowDxgcCheckedValue;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkReason;
        private System.Windows.Forms.CheckBox chkSqShJe;
        /// <summary>
        /// This box and txtHzJe hold the decrease and increase amount limits. They sit in gbHzjJe
        /// next to the "核减金额≥" and "核增金额≥" labels.
        /// </summary>
        private System.Windows.Forms.TextBox txtHjJe;
        private System.Windows.Forms.TextBox txtHzJe;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// This box and chkNotShowHz feed both GetFilterState and ShowDwStr. Changing either one
        /// changes which amounts the helper keeps and which unit string is produced.
        /// </summary>
        private System.Windows.Forms.CheckBox chkNotShowHj;
        private System.Windows.Forms.CheckBox chkNotShowHz;
        /// <summary>
        /// GenerateFile reads this box to choose between the helper's unit string and the
        /// placeholder for the Unit field.
        /// </summary>
        private System.Windows.Forms.CheckBox chkShowJeDw;
        private System.Windows.Forms.CheckBox chkCombineSameQd;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbtnDxgc;
        private System.Windows.Forms.RadioButton rbtnDocument;
        private System.Windows.Forms.RadioButton rbtnDwgc;
        private System.Windows.Forms.RadioButton rbtnFxgc;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbtnDocument2;
        private System.Windows.Forms.RadioButton rbtnDwgc2;
        private System.Windows.Forms.RadioButton rbtnFxgc2;
        private System.Windows.Forms.CheckBox chkCombineZjcs;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbxMb;
        private System.Windows.Forms.Button btnFiles;
        private System.Windows.Forms.RadioButton rbtnDxgc2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox gbHzjJe;
        private System.Windows.Forms.Button btnDetailReport;
        private System.Windows.Forms.ComboBox cbxDetailReport;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Its CheckedChanged event is wired to SetOutputConfigEnable, which enables or disables
        /// cbxDetailReport to match.
        /// </summary>
        private System.Windows.Forms.CheckBox chkOutputDetail;
        private System.Windows.Forms.CheckBox chkGclCheckedValue;
        private System.Windows.Forms.GroupBox gbHzjl;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtHjl;
        private System.Windows.Forms.TextBox txtHzl;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox chkSHBCSM;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Creates the controls, wires their handlers and places each control at a fixed pixel
        /// position, all between SuspendLayout and ResumeLayout(false). gbHzjJe is sized twice. The
        /// later 260 by 80, set when it is placed in groupBox2, is the value that takes effect.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkCheckedValue = new System.Windows.Forms.CheckBox();
            this.chkMc = new System.Windows.Forms.CheckBox();
            this.chkDe = new System.Windows.Forms.CheckBox();
            this.chkCheckedPercent = new System.Windows.Forms.CheckBox();
            this.chkSqShSL = new System.Windows.Forms.CheckBox();
            this.chkTz = new System.Windows.Forms.CheckBox();
            this.chkBh = new System.Windows.Forms.CheckBox();
            this.chkQd = new System.Windows.Forms.CheckBox();
            this.chkShowDwgcCheckedValue = new System.Windows.Forms.CheckBox();
            this.chkShowDxgcCheckedValue = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkReason = new System.Windows.Forms.CheckBox();
            this.chkSqShJe = new System.Windows.Forms.CheckBox();
            this.txtHjJe = new System.Windows.Forms.TextBox();
            this.txtHzJe = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkNotShowHj = new System.Windows.Forms.CheckBox();
            this.chkNotShowHz = new System.Windows.Forms.CheckBox();
            this.chkShowJeDw = new System.Windows.Forms.CheckBox();
            this.chkCombineSameQd = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbtnDxgc = new System.Windows.Forms.RadioButton();
            this.rbtnDocument = new System.Windows.Forms.RadioButton();
            this.rbtnDwgc = new System.Windows.Forms.RadioButton();
            this.rbtnFxgc = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbtnDocument2 = new System.Windows.Forms.RadioButton();
            this.rbtnDwgc2 = new System.Windows.Forms.RadioButton();
            this.rbtnFxgc2 = new System.Windows.Forms.RadioButton();
            this.chkCombineZjcs = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxMb = new System.Windows.Forms.ComboBox();
            this.btnFiles = new System.Windows.Forms.Button();
            this.rbtnDxgc2 = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gbHzjJe = new System.Windows.Forms.GroupBox();
            this.btnDetailReport = new System.Windows.Forms.Button();
            this.cbxDetailReport = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkOutputDetail = new System.Windows.Forms.CheckBox();
            this.chkGclCheckedValue = new System.Windows.Forms.CheckBox();
            this.gbHzjl = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtHjl = new System.Windows.Forms.TextBox();
            this.txtHzl = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.chkSHBCSM = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "输出内容";
            this.chkCheckedValue.Name = "chkCheckedValue";
            this.chkCheckedValue.Text = "审减值";
            this.chkMc.Name = "chkMc";
            this.chkMc.Text = "名称";
            this.chkDe.Name = "chkDe";
            this.chkDe.Text = "定额";
            this.chkDe.CheckedChanged += new System.EventHandler(this.chkDe_CheckedChanged);
            this.chkCheckedPercent.Name = "chkCheckedPercent";
            this.chkCheckedPercent.Text = "审减率";
            this.chkSqShSL.Name = "chkSqShSL";
            this.chkSqShSL.Text = "送审/审定数量";
            this.chkTz.Name = "chkTz";
            this.chkTz.Text = "特征";
            this.chkBh.Name = "chkBh";
            this.chkBh.Text = "编号";
            this.chkQd.Name = "chkQd";
            this.chkQd.Text = "清单";
            this.chkShowDwgcCheckedValue.Name = "chkShowDwgcCheckedValue";
            this.chkShowDwgcCheckedValue.Text = "显示单位工程审减值";
            this.chkShowDxgcCheckedValue.Name = "chkShowDxgcCheckedValue";
            this.chkShowDxgcCheckedValue.Text = "显示单项工程审减值";
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "核增核减";
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.chkReason.Name = "chkReason";
            this.chkReason.Text = "审减原因";
            this.chkSqShJe.Name = "chkSqShJe";
            this.chkSqShJe.Text = "送审/审定金额";
            this.txtHjJe.Name = "txtHjJe";
            this.txtHzJe.Name = "txtHzJe";
            this.label4.Name = "label4";
            this.label4.Text = "元";
            this.label3.Name = "label3";
            this.label3.Text = "核减金额≥";
            this.label2.Name = "label2";
            this.label2.Text = "元";
            this.label1.Name = "label1";
            this.label1.Text = "核增金额≥";
            this.chkNotShowHj.Name = "chkNotShowHj";
            this.chkNotShowHj.Text = "不显示核减";
            this.chkNotShowHz.Name = "chkNotShowHz";
            this.chkNotShowHz.Text = "不显示核增";
            this.chkShowJeDw.Name = "chkShowJeDw";
            this.chkShowJeDw.Text = "显示金额单位";
            this.chkCombineSameQd.Name = "chkCombineSameQd";
            this.chkCombineSameQd.Text = "合并相同清单";
            this.chkCombineSameQd.CheckedChanged += new System.EventHandler(this.chkCombineSameQd_CheckedChanged);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Text = "审减范围";
            this.rbtnDxgc.Name = "rbtnDxgc";
            this.rbtnDxgc.Text = "单项工程";
            this.rbtnDocument.Name = "rbtnDocument";
            this.rbtnDocument.Text = "整个项目";
            this.rbtnDwgc.Name = "rbtnDwgc";
            this.rbtnDwgc.Text = "单位工程";
            this.rbtnFxgc.Name = "rbtnFxgc";
            this.rbtnFxgc.Text = "分部工程";
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Text = "汇总范围";
            this.rbtnDocument2.Name = "rbtnDocument2";
            this.rbtnDocument2.Text = "整个项目";
            this.rbtnDwgc2.Name = "rbtnDwgc2";
            this.rbtnDwgc2.Text = "单位工程";
            this.rbtnFxgc2.Name = "rbtnFxgc2";
            this.rbtnFxgc2.Text = "分部工程";
            this.chkCombineZjcs.Name = "chkCombineZjcs";
            this.chkCombineZjcs.Text = "措施合并成一项";
            this.chkCombineZjcs.CheckedChanged += new System.EventHandler(this.chkCombineZjcs_CheckedChanged);
            this.label5.Name = "label5";
            this.label5.Text = "模板：";
            this.label6.Name = "label6";
            this.label6.Text = "";
            this.cbxMb.Name = "cbxMb";
            this.btnFiles.Name = "btnFiles";
            this.btnFiles.Text = "打开报告";
            this.btnFiles.Click += new System.EventHandler(this.btnFiles_Click);
            this.rbtnDxgc2.Name = "rbtnDxgc2";
            this.rbtnDxgc2.Text = "单项工程";
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Text = "模板";
            this.gbHzjJe.Name = "gbHzjJe";
            this.gbHzjJe.Text = "金额界限";
            this.btnDetailReport.Name = "btnDetailReport";
            this.btnDetailReport.Text = "查看";
            this.btnDetailReport.Click += new System.EventHandler(this.btnDetailReport_Click);
            this.cbxDetailReport.Name = "cbxDetailReport";
            this.label7.Name = "label7";
            this.label7.Text = "明细表：";
            this.chkOutputDetail.Name = "chkOutputDetail";
            this.chkOutputDetail.Text = "输出明细表";
            this.chkOutputDetail.CheckedChanged += new System.EventHandler(this.SetOutputConfigEnable);
            this.chkGclCheckedValue.Name = "chkGclCheckedValue";
            this.chkGclCheckedValue.Text = "工程量审减值";
            this.gbHzjl.Name = "gbHzjl";
            this.gbHzjl.Text = "比率界限";
            this.label8.Name = "label8";
            this.label8.Text = "核增率≥";
            this.label9.Name = "label9";
            this.label9.Text = "%";
            this.txtHjl.Name = "txtHjl";
            this.txtHzl.Name = "txtHzl";
            this.label10.Name = "label10";
            this.label10.Text = "核减率≥";
            this.label11.Name = "label11";
            this.label11.Text = "%";
            this.chkSHBCSM.Name = "chkSHBCSM";
            this.chkSHBCSM.Text = "审核补充说明";
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            this.button1.Name = "button1";
            this.button1.Text = "报告目录";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Size = new System.Drawing.Size(60, 22);
            this.gbHzjJe.Controls.Add(this.label1);
            this.txtHzJe.Location = new System.Drawing.Point(76, 20);
            this.txtHzJe.Size = new System.Drawing.Size(60, 22);
            this.gbHzjJe.Controls.Add(this.txtHzJe);
            this.label2.Location = new System.Drawing.Point(142, 20);
            this.label2.Size = new System.Drawing.Size(60, 22);
            this.gbHzjJe.Controls.Add(this.label2);
            this.label3.Location = new System.Drawing.Point(208, 20);
            this.label3.Size = new System.Drawing.Size(60, 22);
            this.gbHzjJe.Controls.Add(this.label3);
            this.txtHjJe.Location = new System.Drawing.Point(274, 20);
            this.txtHjJe.Size = new System.Drawing.Size(60, 22);
            this.gbHzjJe.Controls.Add(this.txtHjJe);
            this.label4.Location = new System.Drawing.Point(340, 20);
            this.label4.Size = new System.Drawing.Size(60, 22);
            this.gbHzjJe.Controls.Add(this.label4);
            this.gbHzjJe.Size = new System.Drawing.Size(260, 50);
            this.label8.Location = new System.Drawing.Point(10, 20);
            this.label8.Size = new System.Drawing.Size(60, 22);
            this.gbHzjl.Controls.Add(this.label8);
            this.txtHzl.Location = new System.Drawing.Point(76, 20);
            this.txtHzl.Size = new System.Drawing.Size(60, 22);
            this.gbHzjl.Controls.Add(this.txtHzl);
            this.label9.Location = new System.Drawing.Point(142, 20);
            this.label9.Size = new System.Drawing.Size(60, 22);
            this.gbHzjl.Controls.Add(this.label9);
            this.label10.Location = new System.Drawing.Point(208, 20);
            this.label10.Size = new System.Drawing.Size(60, 22);
            this.gbHzjl.Controls.Add(this.label10);
            this.txtHjl.Location = new System.Drawing.Point(274, 20);
            this.txtHjl.Size = new System.Drawing.Size(60, 22);
            this.gbHzjl.Controls.Add(this.txtHjl);
            this.label11.Location = new System.Drawing.Point(340, 20);
            this.label11.Size = new System.Drawing.Size(60, 22);
            this.gbHzjl.Controls.Add(this.label11);
            this.gbHzjl.Size = new System.Drawing.Size(260, 50);
            this.chkBh.Location = new System.Drawing.Point(10, 20);
            this.chkBh.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkBh);
            this.chkMc.Location = new System.Drawing.Point(136, 20);
            this.chkMc.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkMc);
            this.chkTz.Location = new System.Drawing.Point(262, 20);
            this.chkTz.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkTz);
            this.chkQd.Location = new System.Drawing.Point(388, 20);
            this.chkQd.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkQd);
            this.chkDe.Location = new System.Drawing.Point(10, 46);
            this.chkDe.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkDe);
            this.chkSqShSL.Location = new System.Drawing.Point(136, 46);
            this.chkSqShSL.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkSqShSL);
            this.chkSqShJe.Location = new System.Drawing.Point(262, 46);
            this.chkSqShJe.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkSqShJe);
            this.chkCheckedValue.Location = new System.Drawing.Point(388, 46);
            this.chkCheckedValue.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkCheckedValue);
            this.chkCheckedPercent.Location = new System.Drawing.Point(10, 72);
            this.chkCheckedPercent.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkCheckedPercent);
            this.chkGclCheckedValue.Location = new System.Drawing.Point(136, 72);
            this.chkGclCheckedValue.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkGclCheckedValue);
            this.chkReason.Location = new System.Drawing.Point(262, 72);
            this.chkReason.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkReason);
            this.chkShowDwgcCheckedValue.Location = new System.Drawing.Point(388, 72);
            this.chkShowDwgcCheckedValue.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkShowDwgcCheckedValue);
            this.chkShowDxgcCheckedValue.Location = new System.Drawing.Point(10, 98);
            this.chkShowDxgcCheckedValue.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkShowDxgcCheckedValue);
            this.chkCombineSameQd.Location = new System.Drawing.Point(136, 98);
            this.chkCombineSameQd.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkCombineSameQd);
            this.chkCombineZjcs.Location = new System.Drawing.Point(262, 98);
            this.chkCombineZjcs.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkCombineZjcs);
            this.chkShowJeDw.Location = new System.Drawing.Point(388, 98);
            this.chkShowJeDw.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkShowJeDw);
            this.chkSHBCSM.Location = new System.Drawing.Point(10, 124);
            this.chkSHBCSM.Size = new System.Drawing.Size(120, 22);
            this.groupBox1.Controls.Add(this.chkSHBCSM);
            this.groupBox1.Size = new System.Drawing.Size(550, 154);
            this.chkNotShowHj.Location = new System.Drawing.Point(10, 20);
            this.chkNotShowHj.Size = new System.Drawing.Size(120, 22);
            this.groupBox2.Controls.Add(this.chkNotShowHj);
            this.chkNotShowHz.Location = new System.Drawing.Point(136, 20);
            this.chkNotShowHz.Size = new System.Drawing.Size(120, 22);
            this.groupBox2.Controls.Add(this.chkNotShowHz);
            this.gbHzjJe.Location = new System.Drawing.Point(262, 20);
            this.gbHzjJe.Size = new System.Drawing.Size(260, 80);
            this.groupBox2.Controls.Add(this.gbHzjJe);
            this.gbHzjl.Location = new System.Drawing.Point(10, 104);
            this.gbHzjl.Size = new System.Drawing.Size(260, 80);
            this.groupBox2.Controls.Add(this.gbHzjl);
            this.groupBox2.Size = new System.Drawing.Size(550, 218);
            this.rbtnDocument.Location = new System.Drawing.Point(10, 20);
            this.rbtnDocument.Size = new System.Drawing.Size(120, 22);
            this.groupBox3.Controls.Add(this.rbtnDocument);
            this.rbtnDxgc.Location = new System.Drawing.Point(136, 20);
            this.rbtnDxgc.Size = new System.Drawing.Size(120, 22);
            this.groupBox3.Controls.Add(this.rbtnDxgc);
            this.rbtnDwgc.Location = new System.Drawing.Point(262, 20);
            this.rbtnDwgc.Size = new System.Drawing.Size(120, 22);
            this.groupBox3.Controls.Add(this.rbtnDwgc);
            this.rbtnFxgc.Location = new System.Drawing.Point(388, 20);
            this.rbtnFxgc.Size = new System.Drawing.Size(120, 22);
            this.groupBox3.Controls.Add(this.rbtnFxgc);
            this.groupBox3.Size = new System.Drawing.Size(550, 50);
            this.rbtnDocument2.Location = new System.Drawing.Point(10, 20);
            this.rbtnDocument2.Size = new System.Drawing.Size(120, 22);
            this.groupBox4.Controls.Add(this.rbtnDocument2);
            this.rbtnDxgc2.Location = new System.Drawing.Point(136, 20);
            this.rbtnDxgc2.Size = new System.Drawing.Size(120, 22);
            this.groupBox4.Controls.Add(this.rbtnDxgc2);
            this.rbtnDwgc2.Location = new System.Drawing.Point(262, 20);
            this.rbtnDwgc2.Size = new System.Drawing.Size(120, 22);
            this.groupBox4.Controls.Add(this.rbtnDwgc2);
            this.rbtnFxgc2.Location = new System.Drawing.Point(388, 20);
            this.rbtnFxgc2.Size = new System.Drawing.Size(120, 22);
            this.groupBox4.Controls.Add(this.rbtnFxgc2);
            this.groupBox4.Size = new System.Drawing.Size(550, 50);
            this.label5.Location = new System.Drawing.Point(10, 20);
            this.label5.Size = new System.Drawing.Size(60, 22);
            this.groupBox5.Controls.Add(this.label5);
            this.cbxMb.Location = new System.Drawing.Point(76, 20);
            this.cbxMb.Size = new System.Drawing.Size(60, 22);
            this.groupBox5.Controls.Add(this.cbxMb);
            this.pictureBox1.Location = new System.Drawing.Point(142, 20);
            this.pictureBox1.Size = new System.Drawing.Size(24, 22);
            this.groupBox5.Controls.Add(this.pictureBox1);
            this.pictureBox2.Location = new System.Drawing.Point(172, 20);
            this.pictureBox2.Size = new System.Drawing.Size(24, 22);
            this.groupBox5.Controls.Add(this.pictureBox2);
            this.label6.Location = new System.Drawing.Point(202, 20);
            this.label6.Size = new System.Drawing.Size(60, 22);
            this.groupBox5.Controls.Add(this.label6);
            this.label7.Location = new System.Drawing.Point(268, 20);
            this.label7.Size = new System.Drawing.Size(60, 22);
            this.groupBox5.Controls.Add(this.label7);
            this.cbxDetailReport.Location = new System.Drawing.Point(334, 20);
            this.cbxDetailReport.Size = new System.Drawing.Size(60, 22);
            this.groupBox5.Controls.Add(this.cbxDetailReport);
            this.btnDetailReport.Location = new System.Drawing.Point(400, 20);
            this.btnDetailReport.Size = new System.Drawing.Size(90, 22);
            this.groupBox5.Controls.Add(this.btnDetailReport);
            this.chkOutputDetail.Location = new System.Drawing.Point(10, 46);
            this.chkOutputDetail.Size = new System.Drawing.Size(120, 22);
            this.groupBox5.Controls.Add(this.chkOutputDetail);
            this.groupBox5.Size = new System.Drawing.Size(550, 76);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.Controls.Add(this.groupBox1);
            this.groupBox2.Location = new System.Drawing.Point(10, 140);
            this.Controls.Add(this.groupBox2);
            this.groupBox3.Location = new System.Drawing.Point(10, 270);
            this.Controls.Add(this.groupBox3);
            this.groupBox4.Location = new System.Drawing.Point(10, 400);
            this.Controls.Add(this.groupBox4);
            this.groupBox5.Location = new System.Drawing.Point(10, 530);
            this.Controls.Add(this.groupBox5);
            this.button1.Location = new System.Drawing.Point(10, 660);
            this.button1.Size = new System.Drawing.Size(90, 26);
            this.Controls.Add(this.button1);
            this.btnFiles.Location = new System.Drawing.Point(110, 660);
            this.btnFiles.Size = new System.Drawing.Size(90, 26);
            this.Controls.Add(this.btnFiles);
            this.btnOk.Location = new System.Drawing.Point(210, 660);
            this.btnOk.Size = new System.Drawing.Size(90, 26);
            this.Controls.Add(this.btnOk);
            this.btnCancel.Location = new System.Drawing.Point(310, 660);
            this.btnCancel.Size = new System.Drawing.Size(90, 26);
            this.Controls.Add(this.btnCancel);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(570, 700);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "GenerateAuditReportFrm";
            this.Text = "生成审核报告";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs once, from the constructor, after the controls exist.
        /// </summary>
        private void Init()
        {
            // Only one template name is added, and no index is selected here, so the combo box
            // opens with no visible choice.
            cbxMb.Items.Add("星河模板");
        }

        /// <summary>
        /// Registers the list data source with an empty value, then fills each configured field.
        /// FieldType "2" gets ration JSON and "3" gets listing JSON. Everything else, "1" included,
        /// gets the placeholder.
        /// </summary>
        private Content GenerateGcGkFieldContent()
        {
            // GenerateGcgklist runs before the configured fields are read.
            GenerateGcgklist();
            // The fields come from the shared AuditReportConfig and are handled in their
            // configured order.
            var mergeFields = AuditReportConfig.GetConfig.AuditReportGcgk.MergeFields;
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldGcgkListDataSource, string.Empty));
            foreach (var field in mergeFields)
            {
                if (field.FieldType == "1" || field.FieldType == "2" || field.FieldType == "3")
                {
                    if (field.FieldType == "2")
                    {
                        // The merge field name is also the lookup key, so a configured MergeField
                        // of FieldType "2" has to be a key that FindRationInfoDic accepts.
                        var rationJson = GetRationValueByKey(field.MergeField);
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, rationJson));
                    }
                    else if (field.FieldType == "3")
                    {
                        // Same rule as the ration branch: for FieldType "3" the MergeField is the
                        // key passed to FindListingInfoDic.
                        var listingJson = GetListingValueByKey(field.MergeField);
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, listingJson));
                    }
                    else
                    {
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                    }
                }
                else
                {
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                }
            }
            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// Same field mapping as GenerateGcGkFieldContent, but both lookups run with isLastItem
        /// set.
        /// </summary>
        private Content GenerateGcZyLbFieldContent()
        {
            // GenerateGcZylblist runs first, before the ZYLB field configuration is read,
            // mirroring the call order in GenerateGcGkFieldContent.
            GenerateGcZylblist();
            var mergeFields = AuditReportConfig.GetConfig.AuditReportZylb.MergeFields;
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldGcgkZyLbListDataSource, string.Empty));
            foreach (var field in mergeFields)
            {
                if (field.FieldType == "1" || field.FieldType == "2" || field.FieldType == "3")
                {
                    if (field.FieldType == "2")
                    {
                        // isLastItem is passed as true straight through to the lookup. What it
                        // changes is decided inside FindRationInfoDic.
                        var rationJson = GetRationValueByKey(field.MergeField, true);
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, rationJson));
                    }
                    else if (field.FieldType == "3")
                    {
                        var listingJson = GetListingValueByKey(field.MergeField, true);
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, listingJson));
                    }
                    else
                    {
                        _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                    }
                }
                else
                {
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                }
            }
            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// The result is wrapped as {"source": [...]}, the same shape every list field in this form
        /// is given.
        /// </summary>
        private string GetListingValueByKey(string listingDicKey, bool isLastItem = false)
        {
            // FindListingInfoDic returns a delegate instead of data. The listing is only built
            // when that delegate is invoked on the next line.
            var getListingFun = FindListingInfoDic(listingDicKey, isLastItem);
            var listings = getListingFun();
            // Json.NET turns a null result into {"source":null} rather than an empty array.
            return Newtonsoft.Json.JsonConvert.SerializeObject(new { source = listings });
        }

        private string GetRationValueByKey(string rationDicKey, bool isLastItem = false)
        {
            // Same pattern as GetListingValueByKey. The delegate comes from FindRationInfoDic and
            // is invoked right away.
            var getRationFun = FindRationInfoDic(rationDicKey, isLastItem);
            var rations = getRationFun();
            return Newtonsoft.Json.JsonConvert.SerializeObject(new { source = rations });
        }

        /// <summary>
        /// Returns an empty string when no item has this Bl. Otherwise it returns only the first
        /// match, in a one-element source array.
        /// </summary>
        private string FindGcgkValueByBl(string bl)
        {
            // The Bl argument is compared with BH using ordinary string equality, which is exact
            // and case-sensitive. Where several items share the same BH, FirstOrDefault keeps the
            // earliest.
            var gkXm = _workspace.Document.GetXmItems(XmListType.All, false, true).FirstOrDefault(g => g.BH == bl);
            if (gkXm == null)
            {
                return "";
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(new { source = new[] { gkXm } });
        }

        /// <summary>
        /// Turns the builder's FxgcInfo stages into one row per stage that has a nonzero audited
        /// amount. The rows go to the configured fields whose FieldType is "1" and whose Type is
        /// "2".
        /// </summary>
        private Content GenerateGcJdListContent()
        {
            var mergeFields = AuditReportConfig.GetConfig.AuditReportGcjdlb.MergeFields;
            List<string> removeJdInfoList = new List<string>();
            // Stages named in the removal list are dropped. For stages where HasZjcs is true,
            // shhjd and shhhz are forced to zero, while jdjezb and shje keep the real values.
            var list = _reportBuilder.GetFxgcList().Where(g => !removeJdInfoList.Contains(g.Jbnr)).Select(g =>
            {
                FxgcInfo fxgc = g;
                bool isCsZj = _reportBuilder.HasZjcs(g);
                decimal checkedJe = isCsZj ? 0 : g.CheckedJe;
                decimal checkedRate = isCsZj ? 0 : g.CheckedRate;
                // shje multiplies CheckedJe by 10000, so 1.2345 gives "12345.00". Rows whose shje
                // formats as "0.00" are dropped after the Select. P2 multiplies by 100 itself, so
                // shhhz is given the raw rate.
                return new
                {
                    sxh = "A" + g.Sxh.ToString(),
                    jdmc = GenerateGcJdName(fxgc),
                    jdjezb = (g.CheckedRate * 100).ToString("0.00"),
                    sjczb = g.JzRate * 100, //增加建造比例
                    shje = (g.CheckedJe * 10000).ToString("0.00"),
                    shhjd = checkedJe.ToString("0.00"),
                    shhhz = checkedRate.ToString("P2"), //增加审核后合格证比
                    sfzj = ""
                };
            }).Where(g => g.shje != "0.00").ToList();
            // The stage data source itself is registered with an empty string. The rows reach the
            // document only through the matching fields below.
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldGcJdLbListDataSource, string.Empty));
            foreach (var field in mergeFields)
            {
                // Only fields of FieldType "1" with Type "2" receive the stage list. Every other
                // configured field gets the placeholder "无输出".
                if (field.FieldType == "1" && field.Type == "2")
                {
                    // Each matching field gets its own serialization of the same row list, so two
                    // matching fields carry identical JSON.
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = list })));
                }
                else
                {
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                }
            }
            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// Produces two outputs. One summary row per bill item goes under the list data source. One
        /// detail field per bill item goes under the first configured merge field, so the
        /// configuration needs at least one merge field whenever any item is kept.
        /// </summary>
        private Content GenerateQdListContent()
        {
            var mergeFields = AuditReportConfig.GetConfig.AuditReportQdlb.MergeFields;
            List<string> removeJdInfoList = new List<string>();
            List<FieldContent> fieldContentList = new List<FieldContent>();
            List<object> list = new List<object>();
            // Stages keep the builder's order, and rows for both the summary list and the detail
            // fields are appended stage by stage.
            List<FxgcInfo> fxgcList = _reportBuilder.GetFxgcList().Where(g => !removeJdInfoList.Contains(g.Jbnr)).ToList();
            foreach (var fxgc in fxgcList)
            {
                // Only named bill items with a positive audited amount are kept. The counter i
                // runs over this filtered list.
                var childrenList = fxgc.ChildrenList.Where(g => !string.IsNullOrEmpty(g.Ch_Mc) && g.CheckedJe > 0).ToList();
                var cloneChildrenList = childrenList.ConvertAll(g => g.Clone());
                // i counts the items of the current stage only, so the last one gets "。" and the
                // rest get "，". Three items named a, b and c give "a，", "b，" and "c。".
                int i = 0;
                foreach (var qd in childrenList)
                {
                    i++;
                    string sxh = "A" + fxgc.Sxh + "." + qd.Sxh;

                    // shcje scales CheckedJe by 10000 with two decimals, so 0.35 gives "3500.00".
                    // sxh joins the stage and item numbers, so stage 2, item 5 gives "A2.5".
                    list.Add(new
                    {
                        sxhA = "/" + fxgc.XmMc + "/",
                        sxh = "A" + fxgc.Sxh + "." + qd.Sxh,
                        jdmc = childrenList.Count != i ? qd.Ch_Mc + "，" : qd.Ch_Mc + "。",
                        shcje = (qd.CheckedJe * 10000).ToString("0.00")
                    });
                    // CalNumber splits the bill item's quantity into the six report columns.
                    var res = CalNumber(qd, fxgc.CheckedJe);
                    // CalNumber receives the item together with its stage's CheckedJe, and its
                    // result also supplies the quantity, gcl, and the item amount, qdshcje_wan.
                    var gr1 = res.gr1;
                    var gr2 = res.gr2;
                    var gr3 = res.gr3;
                    var gr4 = res.gr4;
                    var gr5 = res.gr5;
                    var gr6 = res.gr6;
                    var qd_gcl = (decimal)res.gcl;
                    var qd_cljzj = (decimal)res.cljzj;
                    var qdshcje_wan = res.qdshcje_wan;
                    var qdshcje_yuan = (qdshcje_wan * (decimal)(10000.0)).ToString("###,##0.00");//报告中转化为万元

                    // Each split quantity is the bill quantity times its share, rounded to four
                    // places away from zero. For example, 120.5 × 0.3333 = 40.16265 becomes
                    // 40.1627.
                    decimal gcl_dzz = Math.Round(qd_gcl * gr1, 4, MidpointRounding.AwayFromZero); //定值
                    decimal gcl_dzk = Math.Round(qd_gcl * gr2, 4, MidpointRounding.AwayFromZero); //定值扣除
                    decimal gcl_xj = Math.Round(qd_gcl * gr3, 4, MidpointRounding.AwayFromZero); //现场采集线
                    decimal gcl_chxj = Math.Round(qd_gcl * gr4, 4, MidpointRounding.AwayFromZero); //重新核定线
                    decimal gcl_cszj = Math.Round(qd_gcl * gr5, 4, MidpointRounding.AwayFromZero); //超审增减
                    decimal gcl_cszjk = Math.Round(qd_gcl * gr6, 4, MidpointRounding.AwayFromZero); //超审增减扣除

                    // When the audited amount is zero, nonzero fixed-value quantities are moved
                    // into the on-site and re-verified columns and then zeroed. This replaces the
                    // values computed from gr3 and gr4. It must stay before the anonymous object
                    // below, whose amounts read the adjusted quantities: after the move, jzj_xj1
                    // equals the old gcl_dzz times Dj.
                    if (qdshcje_wan == 0)
                    {
                        if (gcl_dzz != 0)
                        {
                            gcl_xj = gcl_dzz;
                            gcl_dzz = 0;
                        }
                        if (gcl_dzk != 0)
                        {
                            gcl_chxj = gcl_dzk;
                            gcl_dzk = 0;
                        }
                    }

                    // Several amount columns price only the step from the preceding quantity
                    // column. jzj_cszj is (gcl_cszj - gcl_chxj) × Dj, so Dj 50, gcl_cszj 10 and
                    // gcl_chxj 8 print "100.00". jzj_dzk is negated. gcl_shz shows the quantity
                    // followed by the six shares as percentages, e.g. "(30.00%/0.00%/…)".
                    object source = new
                    {
                        sxhA = "/" + fxgc.XmMc + "/",
                        sxh = "A" + fxgc.Sxh + "." + qd.Sxh,
                        jdmc = qd.Ch_Mc + ",",
                        dw = qd.Dw,
                        gcl = SharedMethod.ConvertStr(qd_gcl),
                        gcl_dz = SharedMethod.ConvertStr(gcl_dzz),
                        jzj_dz = (gcl_dzz * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_dzk = SharedMethod.ConvertStr(gcl_dzk),
                        jzj_dzk = (-gcl_dzk * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_xj1 = SharedMethod.ConvertStr(gcl_xj),
                        jzj_xj1 = ((gcl_xj - gcl_dzz - gcl_dzk) * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_chxj = SharedMethod.ConvertStr(gcl_chxj),
                        jzj_chxj = (gcl_chxj * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_cszj = SharedMethod.ConvertStr(gcl_cszj),
                        jzj_cszj = ((gcl_cszj - gcl_chxj) * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_cszjk = SharedMethod.ConvertStr(gcl_cszjk),
                        jzj_cszjk = ((gcl_cszjk - gcl_cszj) * qd.Dj).ToString("0.00"), //清单中计算的直接费
                        gcl_shz = SharedMethod.ConvertStr(res.gcl) + " (" + (gr1 * 100).ToString("0.00") + "%/" + (gr2 * 100).ToString("0.00") +
                                  "%/" + (gr3 * 100).ToString("0.00") + "%/" + (gr4 * 100).ToString("0.00") + "%/" +
                                         (gr5 * 100).ToString("0.00") + "%/" + (gr6 * 100).ToString("0.00") + "%)",
                        jzj = SharedMethod.ConvertStr(qdshcje_wan)
                    };
                    if (string.IsNullOrEmpty(qd.Ch_Mc))
                    {
                        continue;
                    }
                    // Each kept item adds a separate FieldContent holding one JSON object, not a
                    // source array. Two items therefore produce two fields that share the name
                    // mergeFields[0].MergeField.
                    fieldContentList.Add(new FieldContent(mergeFields[0].MergeField, Newtonsoft.Json.JsonConvert.SerializeObject(source)));
                }
            }

            // This data source carries the summary rows themselves and is serialized once, after
            // all stages are walked. With no kept items it still writes {"source":[]}.
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldQdLbListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = list })));

            Content content = _reportBuilder.GetMyContent();
            // Detail fields are appended to the returned content directly, after GetMyContent, not
            // through the builder.
            foreach (FieldContent fc in fieldContentList)
            {
                content.Fields.Add(fc);
            }
            return content;
        }

        /// <summary>
        /// decimal keeps the scale of its operands, so a CheckedRate of 0.125 gives "(12.500%)",
        /// not "(12.5%)".
        /// </summary>
        private string GenerateGcJdName(FxgcInfo fxgc)
        {
            // When concatenated, the decimal product keeps its scale. A Jbnr of "基础" with a rate
            // of 0.125 returns "基础(12.500%)".
            string str = "(" + fxgc.CheckedRate * 100 + "%)";

            return fxgc.Jbnr + str;
        }

        /// <summary>
        /// Each of the four groups is converted by BinZlj2 into its own data source. Each matching
        /// configured field then gets the qdmx of the XmInfo whose caption equals the field name.
        /// </summary>
        private Content GenerateCsListContent()
        {
            var mergeFields = AuditReportConfig.GetConfig.AuditReportCs.MergeFields;
            // The four group data sources below are written whatever BinZlj2 returns. By contrast,
            // GenerateQtListContent skips an empty group.
            List<XmItem> zlj1 = _reportBuilder.GetZlj1();
            List<XmItem> zlj2 = _reportBuilder.GetZlj2();
            List<XmItem> zlj3 = _reportBuilder.GetZlj3();
            List<XmItem> zlj4 = _reportBuilder.GetZlj4();
            List<object> cs1 = new List<object>();
            List<object> cs2 = new List<object>();
            List<object> cs3 = new List<object>();
            List<object> cs4 = new List<object>();
            cs1.AddRange(BinZlj2(zlj1));
            cs2.AddRange(BinZlj2(zlj2));
            cs3.AddRange(BinZlj2(zlj3));
            cs4.AddRange(BinZlj2(zlj4));
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldZl1ListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = cs1 })));
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldZl2ListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = cs2 })));
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldZl3ListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = cs3 })));
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldZl4ListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = cs4 })));
            // A new helper is built here from the same workspace and GetFilterState that
            // GenerateFile uses for _helper. Its XmInfo list is fetched once and then searched for
            // each field.
            var reportHelper = new DoucmentAudiReportHelper(_workspace, GetFilterState());
            List<XmInfo> xmInfoList = reportHelper.GetXmInfoList();
            foreach (var t in mergeFields)
            {
                if (t.FieldType == "1" && t.Type == "2")
                {
                    // For the name tested here, an item whose caption carries the 阶段划分 suffix also
                    // matches.
                    var xmInfo = xmInfoList.FirstOrDefault(g => t.Name == "龙龛项目" ? g.Caption == t.Name || g.Caption == "龙龛项目阶段划分" : g.Caption == t.Name);
                    // When no XmInfo matches, source is serialized as null rather than as an empty
                    // array.
                    var jsonContent = Newtonsoft.Json.JsonConvert.SerializeObject(new { source = xmInfo != null ? (new[] { new { qdmx = GetAuditReportXmInfoQdmx(xmInfo) } }) : null });
                    _reportBuilder.AddContent(new FieldContent(t.MergeField, jsonContent));
                }
                else
                {
                    _reportBuilder.AddContent(new FieldContent(t.MergeField, "无输出"));
                }
            }
            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// The two group data sources are added only when the group has items, so an empty group
        /// leaves its field without a value. All configured fields of this section get the
        /// placeholder regardless.
        /// </summary>
        private Content GenerateQtListContent()
        {
            var mergeFields = AuditReportConfig.GetConfig.AuditReportQt.MergeFields;
            List<XmItem> zlj1 = _reportBuilder.GetZlj1();
            List<XmItem> zlj2 = _reportBuilder.GetZlj2();
            if (zlj1.Count > 0)
            {
                List<object> zlj1List = new List<object>();
                foreach (XmItem item in zlj1)
                {
                    // Each item is converted on its own by BinZlj1, and the group's order is kept.
                    zlj1List.Add(BinZlj1(item));
                }
                _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldQtZl1DataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = zlj1List })));
            }

            if (zlj2.Count > 0)
            {
                List<object> zlj2List = new List<object>();
                foreach (XmItem item in zlj2)
                {
                    zlj2List.Add(BinZlj1(item));
                }
                _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldQtZl2DataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = zlj2List })));
            }

            foreach (var t in mergeFields)
            {
                _reportBuilder.AddContent(new FieldContent(t.MergeField, "无输出"));
            }

            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// The exact-type test leaves out subclasses of XmItem. A non-negative Sdz goes to hz_Qy,
        /// and a negative one goes to hj_Qy as a positive number. So -1234.5 fills hj_Qy with
        /// 1234.5 and leaves hz_Qy blank, while zero lands in hz_Qy.
        /// </summary>
        private List<ShItem> CreateShjgList(IEnumerable<XmItem> json)
        {
            // The let clause computes sdz once per item. shhj_Qy shows the submitted amount SqJe
            // and sdhj_Qy shows the final amount HJ, both at two places. HJ 900 against SqJe 1000
            // gives sdz -100, so hj_Qy shows 100.
            var list = (from d in json
                        where d.GetType() == typeof(XmItem)
                        let sdz = d.HJ - d.SqJe
                        select new ShItem
                        {
                            sxh = "",
                            sxh0 = "",
                            mc = d.MC,
                            sl_Qy = null,
                            dw_Qy = null,
                            hz_Qy = sdz < 0 ? "" : SharedMethod.ConvertStr(sdz, 2),
                            hj_Qy = sdz >= 0 ? "" : SharedMethod.ConvertStr(-sdz, 2),
                            shhj_Qy = SharedMethod.ConvertStr(d.SqJe, 2),
                            sdhj_Qy = SharedMethod.ConvertStr(d.HJ, 2)
                        }).ToList();
            return list;
        }

        /// <summary>
        /// Each non-empty group's first row gets a circled numeral and an ordinal. Empty groups are
        /// skipped without renumbering, so group three keeps ③ even when group two is empty. Two
        /// fixed rows with "/" numbering and blank amounts close the list.
        /// </summary>
        private Content GenerateShjgContent()
        {
            // Rows are collected as group one, two, three and four, followed by the two fixed
            // rows.
            var list = new List<ShItem>();

            List<XmItem> zlj1 = _reportBuilder.GetZlj1();
            List<XmItem> zlj2 = _reportBuilder.GetZlj2();
            List<XmItem> zlj3 = _reportBuilder.GetZlj3();
            List<XmItem> zlj4 = _reportBuilder.GetZlj4();

            {
                // Each group sits in its own brace block so that its local list name stays scoped
                // to that group.
                var list1 = CreateShjgList(zlj1);
                if (list1.Count > 0)
                {
                    // These are the ShItem objects built by CreateShjgList, so editing them leaves
                    // the XmItem data untouched. Group one's first row also loses its name.
                    list1[0].mc = "";
                    list1[0].sxh = "①";
                    list1[0].sxh0 = "一";
                    list.AddRange(list1);
                }
            }
            {
                var list2 = CreateShjgList(zlj2);
                if (list2.Count > 0)
                {
                    list2[0].sxh = "②";
                    list2[0].sxh0 = "二";
                    list.AddRange(list2);
                }
            }
            {
                var list3 = CreateShjgList(zlj3);
                if (list3.Count > 0)
                {
                    list3[0].sxh = "③";
                    list3[0].sxh0 = "三";
                    list.AddRange(list3);
                }
            }
            {
                var list4 = CreateShjgList(zlj4);
                if (list4.Count > 0)
                {
                    list4[0].sxh = "④";
                    list4[0].sxh0 = "四";
                    list.AddRange(list4);
                }
            }
            {
                // These two rows are appended unconditionally, so the list has at least two
                // entries even when all four groups are empty.
                list.Add(new ShItem
                {
                    sxh = "/",
                    sxh0 = "/",
                    mc = "5%暂列金额",
                    sl_Qy = null,
                    dw_Qy = null,
                    hz_Qy = "",
                    hj_Qy = "",
                    shhj_Qy = "",
                    sdhj_Qy = ""
                });

                list.Add(new ShItem
                {
                    sxh = "/",
                    sxh0 = "/",
                    mc = "1%预备费",
                    sl_Qy = null,
                    dw_Qy = null,
                    hz_Qy = "",
                    hj_Qy = "",
                    shhj_Qy = "",
                    sdhj_Qy = ""
                });

            }
            // The full list is written to the list data source here, and again to each matching
            // configured field below.
            _reportBuilder.AddContent(new FieldContent(AuditReportConstants.MergeFieldShjgListDataSource, Newtonsoft.Json.JsonConvert.SerializeObject(new { source = list })));

            var mergeFields = AuditReportConfig.GetConfig.AuditReportShjg.MergeFields;
            foreach (var field in mergeFields)
            {
                if (field.FieldType == "1" && field.Type == "2")
                {
                    // Each matching field receives the same list again, serialized as its own
                    // JSON.
                    var js = Newtonsoft.Json.JsonConvert.SerializeObject(new { source = list });
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, js));
                }
                else
                {
                    _reportBuilder.AddContent(new FieldContent(field.MergeField, "无输出"));
                }
            }
            return _reportBuilder.GetMyContent();
        }

        /// <summary>
        /// 生成结论建议目录
        /// </summary>
        /// <param name="savePath"></param>
        private void GenerateFile(string savePath)
        {
            if (MyReportBuilder == null)
            {
                MessageBox.Show("生命报告构建工具失败！");
            }
            else
            {
                // Initial must come before the sections, which all add to this builder. _helper
                // must be set before ShowDwStr reads it further down.
                MyReportBuilder.Initial(_workspace);
                _helper = new DoucmentAudiReportHelper(_workspace, GetFilterState());

                // The seven sections run in this fixed order. Each one adds to the shared builder
                // and returns its content, which is then added here as well.
                MyReportBuilder.AddContent(GenerateQdListContent());
                MyReportBuilder.AddContent(GenerateQtListContent());
                MyReportBuilder.AddContent(GenerateCsListContent());
                MyReportBuilder.AddContent(GenerateGcJdListContent());
                MyReportBuilder.AddContent(GenerateGcGkFieldContent());
                MyReportBuilder.AddContent(GenerateGcZyLbFieldContent());
                MyReportBuilder.AddContent(GenerateShjgContent());
                // When checked, the unit text comes from _helper, shaped by the two hide boxes.
                // Otherwise the Unit field gets the placeholder.
                if (chkShowJeDw.Checked)
                {
                    MyReportBuilder.AddContent(new FieldContent(AuditReportConstants.Unit, ShowDwStr()));
                }
                else
                {
                    MyReportBuilder.AddContent(new FieldContent(AuditReportConstants.Unit, "无输出"));
                }

                // The file at savePath is the one SaveFile has just refreshed from the template,
                // so every run fills a clean copy.
                MyReportBuilder.GenerateFileByCopy(savePath, AuditReportConstants.ReportTempFileName);
            }
        }

        /// <summary>
        /// The sender is cast with as and used without a null test, so this handler must only be
        /// attached to CheckBox events.
        /// </summary>
        private void SetOutputConfigEnable(object sender, EventArgs e)
        {
            CheckBox chkOutput = sender as CheckBox;
            // Only chkOutputDetail changes anything here. Any other check box routed to this
            // handler has no effect.
            if (chkOutput.Name == "chkOutputDetail")
            {
                cbxDetailReport.Enabled = chkOutput.Checked;
            }
        }

        /// <summary>
        /// Because btnOk's DialogResult is OK, the button sets the form's DialogResult before
        /// raising Click. The test therefore passes on a button click, and the dialog closes after
        /// SaveFile returns.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // SaveFile runs only if DialogResult is already OK when this handler runs.
            if (this.DialogResult == DialogResult.OK)
            {
                SaveFile();
            }

        }

        /// <summary>
        /// The bundled template is copied over the project's copy on every run, so each report
        /// starts from the clean template. The finished file is then copied into the reportTmp
        /// folder. If the project copy already exists, nothing happens unless the user confirms.
        /// </summary>
        private void SaveFile()
        {
            // The default template location is the directory of the executing assembly, combined
            // with the StrReportTemplet setting.
            var dllPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var defaultTempletePath = Path.Combine(dllPath, SharedMethod.GetSettingFromSettingsCollection(StaticParamName.StrReportTemplet));
            const string fileName = AuditReportConstants.ReportTempFileName;
            // The default template path is cut right after its last "es\", with i + 3 keeping the
            // backslash. So "D:\Tool\Templates\a.doc" yields "D:\Tool\Templates\".
            int i = defaultTempletePath.LastIndexOf(@"es\", StringComparison.Ordinal);
            // When the path has no "es\", desPath falls back to Templates\审价报告模板\ under the
            // assembly directory, with the same file name.
            string desPath = i < 0 ? Path.Combine(dllPath, "Templates", "审价报告模板", fileName) : Path.Combine(defaultTempletePath.Substring(0, i + 3), "审价报告模板", fileName);
            // The project path, idoc2007 and reportTmp are joined by plain concatenation, not
            // Path.Combine. Any separator between them has to be part of the strings themselves.
            string workspacePath = ProjectFullPath;
            string idoc2007FolderPath = workspacePath + idoc2007;
            string htFolder = Path.Combine(idoc2007FolderPath, "审价报告模板");
            string localFilePath = Path.Combine(htFolder, fileName);

            string reportTmpFolderPath = workspacePath + reportTmp;
            // The temp folder is created before either branch, because both branches finish with a
            // File.Copy into it.
            if (!Directory.Exists(reportTmpFolderPath))
            {
                Directory.CreateDirectory(reportTmpFolderPath);
            }

            if (File.Exists(localFilePath))
            {
                if (MessageBox.Show(Strings.ReportFileNameExistsErrorMessage, "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    CopyTemplate(desPath, localFilePath);
                    GenerateFile(localFilePath);
                    // The overwrite flag is true, so a report left in reportTmp by an earlier run
                    // is replaced.
                    File.Copy(localFilePath, reportTmpFolderPath + "\\" + fileName, true);
                }
            }
            else
            {
                // Only this branch needs the folder check. In the other branch the file already
                // exists, so its folder does too.
                if (!Directory.Exists(htFolder))
                {
                    Directory.CreateDirectory(htFolder);
                }
                // The order matters: the template is copied first, then filled in place, and only
                // then is the finished file copied out.
                CopyTemplate(desPath, localFilePath);
                GenerateFile(localFilePath);
                File.Copy(localFilePath, reportTmpFolderPath + "\\" + fileName, true);
            }
        }

        /// <summary>
        /// The option keys follow the order of the checks here, not the layout of the form.
        /// </summary>
        private List<string> GetOptList()
        {
            List<string> list = new List<string>();
            if (chkBh.Checked)
            {
                list.Add(AuditReportConstants.Bh);
            }

            if (chkCheckedValue.Checked)
            {
                list.Add(AuditReportConstants.CheckedValue);
            }

            if (chkCheckedPercent.Checked)
            {
                list.Add(AuditReportConstants.CheckedPercent);
            }

            if (chkDe.Checked)
            {
                list.Add(AuditReportConstants.De);
            }

            if (chkMc.Checked)
            {
                list.Add(AuditReportConstants.Mc);
            }

            if (chkQd.Checked)
            {
                list.Add(AuditReportConstants.Qd);
            }

            if (chkReason.Checked)
            {
                list.Add(AuditReportConstants.Reason);
            }

            if (chkSqShSL.Checked)
            {
                list.Add(AuditReportConstants.SqShSL);
            }

            if (chkSqShJe.Checked)
            {
                list.Add(AuditReportConstants.SqShJe);
            }

            if (chkTz.Checked)
            {
                list.Add(AuditReportConstants.Tz);
            }

            // Returns an empty list when no box is checked.
            return list;
        }

        private void OpenDoc(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                MessageBox.Show(Strings.DocPathErrorMessage);
            }

            // When the file is absent, only its directory is created. The open attempt below then
            // ends in the catch.
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }

            // Process.Start returns null when the shell hands the file to an already running
            // process, and that case shows the same message as a failure. Exceptions from
            // Process.Start, such as a missing file, or from WaitForInputIdle are caught and shown
            // the same way.
            try
            {
                System.Diagnostics.Process openProcess = System.Diagnostics.Process.Start(path);
                if (openProcess == null)
                {
                    MessageBox.Show(Strings.ReportOutputException);
                }
                else
                {
                    // Blocks the UI thread until the started process reports that it is idle.
                    openProcess.WaitForInputIdle();
                }
            }
            catch (Exception )
            {
                MessageBox.Show(Strings.ReportOutputException);
            }
        }

        private string ShowDwStr()
        {
            // The flags are inverted. A checked hide box passes false, so with only "不显示核减"
            // checked the call is GetDwStr(false, true).
            return _helper.GetDwStr(!chkNotShowHj.Checked, !chkNotShowHz.Checked);
        }

        private void WriteInTxt(DoucmentAudiReportHelper helper)
        {
            if (helper == null)
            {
                MessageBox.Show(Strings.ReportConfigNoExistsErrorMessage);
                return;
            }
            helper.Dispose();
            try
            {
                // The temp file name keeps its name but takes the extension ".txt", so "报告.docx"
                // would become "报告.txt" inside the reportTmp folder.
                string path = Path.ChangeExtension(Path.Combine(ProjectFullPath + reportTmp, AuditReportConstants.ReportTempFileName), ".txt");
                DoucmentAudiReportHelper.WriteInTxt(path, _helper);
            }
            catch (Exception )
            {
                MessageBox.Show(Strings.ReportConfigExportErrorMessage);
            }
        }

        /// <summary>
        /// chkNotShowHj wins when both boxes are checked.
        /// </summary>
        private FilterState GetFilterState()
        {
            if (chkNotShowHj.Checked)
            {
                // Hiding the decreases leaves the increases, so the returned state names what
                // stays visible: Hz here and Hj below.
                return FilterState.Hz;
            }

            if (chkNotShowHz.Checked)
            {
                return FilterState.Hj;
            }

            return FilterState.All;
        }

        #region 复选框的选中后效果
        /// <summary>
        /// The dialog is closed by btnCancel's DialogResult of Cancel, not by anything in this
        /// handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 合并相同清单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkCombineSameQd_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 措施合并成一项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkCombineZjcs_CheckedChanged(object sender, EventArgs e)
        {

        }
        #endregion

        private void btnDetailReport_Click(object sender, EventArgs e)
        {
            // BaseDirectory is prefixed by plain concatenation, so ReportDetailPath is appended as
            // a relative path.
            string path = AppDomain.CurrentDomain.BaseDirectory + Strings.ReportDetailPath;

            OpenDoc(path);
        }

        private void btnFiles_Click(object sender, EventArgs e)
        {
            // This points at the same file name that SaveFile copies into the project, so the
            // button opens the last generated report.
            string path = ProjectFullPath + AuditReportConstants.ReportTempPath + "\\" + AuditReportConstants.ReportTempFileName;

            OpenDoc(path);
        }

        #region 创建审价报告相关函数


        private void chkDe_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkCzjDe = sender as CheckBox;
            if (chkCzjDe == null)
            {
                return;
            }
        }
        #endregion

        #region 二次校验由审减金额修改后项目核增核减金额录入项

        private void txtHzJe_Enter(object sender, EventArgs e)
        {
            // Entering the box and a left mouse click both pass the box to SaveCurrent.
            SaveCurrent(sender);
        }

        private void txtHzJe_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SaveCurrent(sender);
            }
        }

        /// <summary>
        /// Both amount text boxes share this handler. A name containing StringConstants.Hz selects
        /// the Sdz node info, and any other name selects the Shje node info.
        /// </summary>
        private void txtHzJe_Validated(object sender, EventArgs e)
        {
            TextBox txtbox = (TextBox)sender;
            decimal amount;
            // Blank text is accepted as it is. Only non-empty text that decimal.TryParse rejects
            // is reset to _savedAmountText, so "12a" reverts while "12.5" and "" stay.
            if (txtbox.Text.Trim() != "" && !decimal.TryParse(txtbox.Text, out amount))
                txtbox.Text = _savedAmountText;
        }
        #endregion

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // The configuration dialog is modal and receives the file under SystemData in the
            // application base directory.
            ConfigPath cp = new ConfigPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemData", "审核报告配置.txt"));
            cp.ShowDialog();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            tb_ShowMessage tb = new tb_ShowMessage();
            tb.ShowDialog();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // ProjectFullPath is joined by concatenation, so it has to end with a separator for
            // this path to land inside the project folder.
            string path = ProjectFullPath + @"模板文件夹\附件目录模板.docx";
            // Returns early with a message when the catalog template is missing, so NewReportForm
            // is never opened without its file.
            if (!File.Exists(path))
            {
                MessageBox.Show("没有报告目录模板的文件。");
                return;
            }
            // The report form opens modeless, so this dialog stays usable while it is open.
            NewReportForm form = new NewReportForm(_workspace, path);
            form.Show();
        }
    }
}
