/*
 * Options dialog for smart pricing from history data. The constructor presets the similar and
 * exact match radios from the stored SmartCompositionSimilarModeConfig, and 开始 closes the dialog
 * with DialogResult.Ignore. The caller then calls GetParams, which maps the radio buttons and
 * check boxes onto a LocalCompositionParams and writes the match mode back to the config.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.QD2013.QDConfig;
using RaldaZa.QD2013.WorkSpace.WorkSpaceAction;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
	public class LocalSmartCompositionForm : Form
	{
		private Document _document;
		private readonly IGcDataSearchModelAction dataSearchModelAction;

		public LocalSmartCompositionForm(Document document, IGcDataSearchModelAction dataSearchModelAction)
		{
			InitializeComponent();
			this._document = document;
			this.dataSearchModelAction = dataSearchModelAction;
			// Exactly one of the two match-mode radios is set from the stored flag.
			SmartCompositionSimilarModeConfig config = ConfigCenter.Get<SmartCompositionSimilarModeConfig>();
			rbtnSimilarMode.Checked = config.EnableSimilarMode;
			rbtnExactMode.Checked = !config.EnableSimilarMode;
		}
		private void btnStart_Click(object sender, EventArgs e)
		{
			// Cancel needs no handler: btnCancel carries DialogResult.Cancel from the designer.
			// 开始 saves the choices and searches the history (the command's Ignore).
			this.DialogResult = DialogResult.Ignore;
		}

		/// <summary>
		/// 获取工程选项配置
		/// </summary>
		/// <returns></returns>
		public LocalCompositionParams GetParams()
		{
			LocalCompositionParams param = new LocalCompositionParams();
			// The first checked source in the order 分项工程, 单位工程, 单项工程, 建设项目 wins. When only 当前工程清单
			// is checked, the source falls back to 分项工程 and SourceFromCurrentDocument is set to
			// true instead.
			param.ApplySource = rbnFxgc.Checked ? ApplySource.分项工程 : (rbnDwgc.Checked ? ApplySource.单位工程 : (rbnDxgc.Checked ? ApplySource.单项工程 : (rbnDocument.Checked ? ApplySource.建设项目 : ApplySource.分项工程)));

			param.ConfigParam.ApplyDataType = rbnWzjQd.Checked ? ApplyDataType.只应用未组价清单项 : ApplyDataType.应用全部清单项;
			param.ConfigParam.ApplyQddj = cbQddj.Checked.Get(true, false);
			param.ConfigParam.ApplyClf = cbApplyCljg.Checked.Get(true, false);
			// ApplyGlf has no control of its own and copies ApplyClf.
			param.ConfigParam.ApplyGlf = param.ConfigParam.ApplyClf;
			param.ConfigParam.ApplyComponent = cbKzjcl.Checked.Get(true, false);
			// ApplyPersonFee can be on only when ApplyQddj is on.
			param.ConfigParam.ApplyPersonFee = param.ConfigParam.ApplyQddj && cbBCDE.Checked.Get(true, false);
			param.ConfigParam.SourceFromCurrentDocument = rbnCurQd.Checked;
			// Calling GetParams saves the match mode as a side effect, so the choice persists even
			// if the caller discards the returned parameters.
			SmartCompositionSimilarModeConfig config = ConfigCenter.Get<SmartCompositionSimilarModeConfig>();
			config.EnableSimilarMode = rbtnSimilarMode.Checked;
			config.Save();
			return param;
		}

		private void liConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the guidelines address for this parameter page with the shell's default
			// handler.
			Process.Start(DispService.GetGuidelinesUrl(GuideCatalog.智能匹配学习参数配置));
		}

		private void rbtnSimilarMode_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void rbtnExactMode_CheckedChanged(object sender, EventArgs e)
		{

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
			this.btnStart = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbnAllQd = new System.Windows.Forms.RadioButton();
			this.rbnWzjQd = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbnFxgc = new System.Windows.Forms.RadioButton();
			this.rbnDwgc = new System.Windows.Forms.RadioButton();
			this.rbnDxgc = new System.Windows.Forms.RadioButton();
			this.rbnDocument = new System.Windows.Forms.RadioButton();
			this.rbnCurQd = new System.Windows.Forms.RadioButton();
			this.cbQddj = new System.Windows.Forms.CheckBox();
			this.cbBCDE = new System.Windows.Forms.CheckBox();
			this.cbKzjcl = new System.Windows.Forms.CheckBox();
			this.cbApplyCljg = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.liConfig = new System.Windows.Forms.LinkLabel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gbFixMainRationAndZcSb = new System.Windows.Forms.GroupBox();
			this.cbIsAutoMatchZcSb = new System.Windows.Forms.CheckBox();
			this.cbQdTzKeyWordMatch = new System.Windows.Forms.CheckBox();
			this.cbAutoHsByTz = new System.Windows.Forms.CheckBox();
			this.cbWjtz = new System.Windows.Forms.CheckBox();
			this.rbtnSimilarMode = new System.Windows.Forms.RadioButton();
			this.rbtnExactMode = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.gbFixMainRationAndZcSb.SuspendLayout();
			this.panel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbnFxgc);
			this.groupBox1.Controls.Add(this.rbnDwgc);
			this.groupBox1.Controls.Add(this.rbnDxgc);
			this.groupBox1.Controls.Add(this.rbnDocument);
			this.groupBox1.Controls.Add(this.rbnCurQd);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(420, 75);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "数据来源";
			// 
			// rbnFxgc
			// 
			this.rbnFxgc.AutoSize = true;
			this.rbnFxgc.Checked = true;
			this.rbnFxgc.Location = new System.Drawing.Point(15, 22);
			this.rbnFxgc.Name = "rbnFxgc";
			this.rbnFxgc.TabIndex = 0;
			this.rbnFxgc.TabStop = true;
			this.rbnFxgc.Text = "分项工程";
			this.rbnFxgc.UseVisualStyleBackColor = true;
			// 
			// rbnDwgc
			// 
			this.rbnDwgc.AutoSize = true;
			this.rbnDwgc.Location = new System.Drawing.Point(115, 22);
			this.rbnDwgc.Name = "rbnDwgc";
			this.rbnDwgc.TabIndex = 1;
			this.rbnDwgc.Text = "单位工程";
			this.rbnDwgc.UseVisualStyleBackColor = true;
			// 
			// rbnDxgc
			// 
			this.rbnDxgc.AutoSize = true;
			this.rbnDxgc.Location = new System.Drawing.Point(215, 22);
			this.rbnDxgc.Name = "rbnDxgc";
			this.rbnDxgc.TabIndex = 2;
			this.rbnDxgc.Text = "单项工程";
			this.rbnDxgc.UseVisualStyleBackColor = true;
			// 
			// rbnDocument
			// 
			this.rbnDocument.AutoSize = true;
			this.rbnDocument.Location = new System.Drawing.Point(315, 22);
			this.rbnDocument.Name = "rbnDocument";
			this.rbnDocument.TabIndex = 3;
			this.rbnDocument.Text = "建设项目";
			this.rbnDocument.UseVisualStyleBackColor = true;
			// 
			// rbnCurQd
			// 
			this.rbnCurQd.AutoSize = true;
			this.rbnCurQd.Location = new System.Drawing.Point(15, 48);
			this.rbnCurQd.Name = "rbnCurQd";
			this.rbnCurQd.TabIndex = 4;
			this.rbnCurQd.Text = "当前工程清单";
			this.rbnCurQd.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rbnAllQd);
			this.groupBox2.Controls.Add(this.rbnWzjQd);
			this.groupBox2.Location = new System.Drawing.Point(12, 93);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(420, 50);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "清单范围";
			// 
			// rbnAllQd
			// 
			this.rbnAllQd.AutoSize = true;
			this.rbnAllQd.Checked = true;
			this.rbnAllQd.Location = new System.Drawing.Point(15, 22);
			this.rbnAllQd.Name = "rbnAllQd";
			this.rbnAllQd.TabIndex = 0;
			this.rbnAllQd.TabStop = true;
			this.rbnAllQd.Text = "应用全部清单项";
			this.rbnAllQd.UseVisualStyleBackColor = true;
			// 
			// rbnWzjQd
			// 
			this.rbnWzjQd.AutoSize = true;
			this.rbnWzjQd.Location = new System.Drawing.Point(215, 22);
			this.rbnWzjQd.Name = "rbnWzjQd";
			this.rbnWzjQd.TabIndex = 1;
			this.rbnWzjQd.Text = "只应用未组价清单项";
			this.rbnWzjQd.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cbQddj);
			this.groupBox3.Controls.Add(this.cbBCDE);
			this.groupBox3.Controls.Add(this.cbKzjcl);
			this.groupBox3.Controls.Add(this.cbApplyCljg);
			this.groupBox3.Controls.Add(this.liConfig);
			this.groupBox3.Location = new System.Drawing.Point(12, 149);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(420, 75);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "应用内容";
			// 
			// cbQddj
			// 
			this.cbQddj.AutoSize = true;
			this.cbQddj.Location = new System.Drawing.Point(15, 22);
			this.cbQddj.Name = "cbQddj";
			this.cbQddj.TabIndex = 0;
			this.cbQddj.Text = "清单定额";
			this.cbQddj.UseVisualStyleBackColor = true;
			// 
			// cbBCDE
			// 
			this.cbBCDE.AutoSize = true;
			this.cbBCDE.Location = new System.Drawing.Point(115, 22);
			this.cbBCDE.Name = "cbBCDE";
			this.cbBCDE.TabIndex = 1;
			this.cbBCDE.Text = "补充定额";
			this.cbBCDE.UseVisualStyleBackColor = true;
			// 
			// cbKzjcl
			// 
			this.cbKzjcl.AutoSize = true;
			this.cbKzjcl.Location = new System.Drawing.Point(215, 22);
			this.cbKzjcl.Name = "cbKzjcl";
			this.cbKzjcl.TabIndex = 2;
			this.cbKzjcl.Text = "控制价材料";
			this.cbKzjcl.UseVisualStyleBackColor = true;
			// 
			// cbApplyCljg
			// 
			this.cbApplyCljg.AutoSize = true;
			this.cbApplyCljg.Location = new System.Drawing.Point(15, 48);
			this.cbApplyCljg.Name = "cbApplyCljg";
			this.cbApplyCljg.TabIndex = 3;
			this.cbApplyCljg.Text = "材料价格";
			this.cbApplyCljg.UseVisualStyleBackColor = true;
			// 
			// liConfig
			// 
			this.liConfig.AutoSize = true;
			this.liConfig.Location = new System.Drawing.Point(315, 49);
			this.liConfig.Name = "liConfig";
			this.liConfig.TabIndex = 4;
			this.liConfig.TabStop = true;
			this.liConfig.Text = "参数配置";
			this.liConfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.liConfig_LinkClicked);
			// 
			// gbFixMainRationAndZcSb
			// 
			this.gbFixMainRationAndZcSb.Controls.Add(this.cbIsAutoMatchZcSb);
			this.gbFixMainRationAndZcSb.Controls.Add(this.cbQdTzKeyWordMatch);
			this.gbFixMainRationAndZcSb.Controls.Add(this.cbAutoHsByTz);
			this.gbFixMainRationAndZcSb.Controls.Add(this.cbWjtz);
			this.gbFixMainRationAndZcSb.Location = new System.Drawing.Point(12, 230);
			this.gbFixMainRationAndZcSb.Name = "gbFixMainRationAndZcSb";
			this.gbFixMainRationAndZcSb.Size = new System.Drawing.Size(420, 75);
			this.gbFixMainRationAndZcSb.TabIndex = 3;
			this.gbFixMainRationAndZcSb.TabStop = false;
			this.gbFixMainRationAndZcSb.Text = "主定额及主材设备";
			// 
			// cbIsAutoMatchZcSb
			// 
			this.cbIsAutoMatchZcSb.AutoSize = true;
			this.cbIsAutoMatchZcSb.Location = new System.Drawing.Point(15, 22);
			this.cbIsAutoMatchZcSb.Name = "cbIsAutoMatchZcSb";
			this.cbIsAutoMatchZcSb.TabIndex = 0;
			this.cbIsAutoMatchZcSb.Text = "自动匹配主材设备";
			this.cbIsAutoMatchZcSb.UseVisualStyleBackColor = true;
			// 
			// cbQdTzKeyWordMatch
			// 
			this.cbQdTzKeyWordMatch.AutoSize = true;
			this.cbQdTzKeyWordMatch.Location = new System.Drawing.Point(215, 22);
			this.cbQdTzKeyWordMatch.Name = "cbQdTzKeyWordMatch";
			this.cbQdTzKeyWordMatch.TabIndex = 1;
			this.cbQdTzKeyWordMatch.Text = "清单特征关键字匹配";
			this.cbQdTzKeyWordMatch.UseVisualStyleBackColor = true;
			// 
			// cbAutoHsByTz
			// 
			this.cbAutoHsByTz.AutoSize = true;
			this.cbAutoHsByTz.Location = new System.Drawing.Point(15, 48);
			this.cbAutoHsByTz.Name = "cbAutoHsByTz";
			this.cbAutoHsByTz.TabIndex = 2;
			this.cbAutoHsByTz.Text = "按特征自动换算";
			this.cbAutoHsByTz.UseVisualStyleBackColor = true;
			// 
			// cbWjtz
			// 
			this.cbWjtz.AutoSize = true;
			this.cbWjtz.Location = new System.Drawing.Point(215, 48);
			this.cbWjtz.Name = "cbWjtz";
			this.cbWjtz.TabIndex = 3;
			this.cbWjtz.Text = "无特征清单项";
			this.cbWjtz.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbtnSimilarMode);
			this.panel1.Controls.Add(this.rbtnExactMode);
			this.panel1.Location = new System.Drawing.Point(12, 311);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(420, 28);
			this.panel1.TabIndex = 4;
			// 
			// rbtnSimilarMode
			// 
			this.rbtnSimilarMode.AutoSize = true;
			this.rbtnSimilarMode.Location = new System.Drawing.Point(15, 5);
			this.rbtnSimilarMode.Name = "rbtnSimilarMode";
			this.rbtnSimilarMode.TabIndex = 0;
			this.rbtnSimilarMode.Text = "相似匹配";
			this.rbtnSimilarMode.UseVisualStyleBackColor = true;
			this.rbtnSimilarMode.CheckedChanged += new System.EventHandler(this.rbtnSimilarMode_CheckedChanged);
			// 
			// rbtnExactMode
			// 
			this.rbtnExactMode.AutoSize = true;
			this.rbtnExactMode.Location = new System.Drawing.Point(215, 5);
			this.rbtnExactMode.Name = "rbtnExactMode";
			this.rbtnExactMode.TabIndex = 1;
			this.rbtnExactMode.Text = "精确匹配";
			this.rbtnExactMode.UseVisualStyleBackColor = true;
			this.rbtnExactMode.CheckedChanged += new System.EventHandler(this.rbtnExactMode_CheckedChanged);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.btnCancel);
			this.flowLayoutPanel1.Controls.Add(this.btnStart);
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 345);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(420, 32);
			this.flowLayoutPanel1.TabIndex = 5;
			// 
			// btnStart
			// 
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(90, 23);
			this.btnStart.TabIndex = 0;
			this.btnStart.Text = "开始";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// LocalSmartCompositionForm
			// 
			this.AcceptButton = this.btnStart;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(444, 385);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.gbFixMainRationAndZcSb);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.flowLayoutPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LocalSmartCompositionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "智能组价";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.gbFixMainRationAndZcSb.ResumeLayout(false);
			this.gbFixMainRationAndZcSb.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private IContainer components = null;
		private Button btnStart;
		private GroupBox groupBox2;
		private RadioButton rbnAllQd;
		private RadioButton rbnWzjQd;
		private GroupBox groupBox1;
		private RadioButton rbnFxgc;
		private RadioButton rbnDwgc;
		private RadioButton rbnDxgc;
		private RadioButton rbnDocument;
		private CheckBox cbQddj;
		private CheckBox cbBCDE;
		private CheckBox cbKzjcl;
		private CheckBox cbApplyCljg;
		private GroupBox groupBox3;
		private LinkLabel liConfig;
		private Button btnCancel;
		private RadioButton rbnCurQd;
		private GroupBox gbFixMainRationAndZcSb;
		private CheckBox cbIsAutoMatchZcSb;
		private CheckBox cbQdTzKeyWordMatch;
		private CheckBox cbAutoHsByTz;
		private RadioButton rbtnSimilarMode;
		private RadioButton rbtnExactMode;
		private Panel panel1;
		private FlowLayoutPanel flowLayoutPanel1;
		private CheckBox cbWjtz;
	}
}
