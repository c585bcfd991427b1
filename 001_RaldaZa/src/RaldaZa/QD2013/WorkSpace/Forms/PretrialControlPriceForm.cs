/*
 * Runs the staged trial-calculation actions on the workspace's document, then recalculates. Every
 * action goes through Func: it raises a GJLChange data change and refuses with a message while
 * 是否招标控制线 is 0. Otherwise it runs one PretrialControlPrice operation, recalculates the project and
 * refreshes the view, showing any exception through FormHelper. The clear actions first need a
 * Yes, and 智能分析输出 opens XmdlfxForm only when the flag is exactly 1. WorkSpace must be set before
 * any button is clicked, since every handler reads it.
 */
using System;
using System.Windows.Forms;


using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
	/// <summary>
	/// PretrialControlPriceForm 
	/// </summary>
	public partial class PretrialControlPriceForm : System.Windows.Forms.Form
	{
		private IDocumentWorkspace _workSpace;
		/// <summary>
		/// Reset to null when this window closes.
		/// </summary>
		private static PretrialControlPriceForm _pretrialControlPriceForm;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton3;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.SimpleButton simpleButton4;
		private DevExpress.XtraEditors.SimpleButton simpleButton6;
		private DevExpress.XtraEditors.SimpleButton simpleButton5;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		
        /*工作簿*/
		public IDocumentWorkspace WorkSpace
		{
			get{  return _workSpace; }
			set{  _workSpace = value; }
		}
		
        /*分层分步试算*/
		private void Func(FunName funName)
		{
			
			// Raised before the flag check, so it happens even when the action is then refused.
			WorkSpaceDataChanged.OnCurrentSheetDataChange(this.WorkSpace, DataChangeType.GJLChange);
			if(this.WorkSpace.Document.TdFileData.是否招标控制线 == 0){
				FormHelper.ShowMessage("请分层分步计算验证！");
				return;
			}
			
			try
			{
				Macro lm = new Macro();
				// A FunName outside the four cases runs nothing but is still recalculated below.
				switch(funName)
				{
					case FunName.GenerateSqInfo:
						ProjectLX.Caculate.GLJ.PretrialControlPrice.GenerateSqInfo();
						break;
						
					case FunName.GenerateKzjInfo:
                        ProjectLX.Caculate.GLJ.PretrialControlPrice.GenerateKzjInfo();
						break;
					case FunName.ClearSqInfo:
						ProjectLX.Caculate.GLJ.PretrialControlPrice.ClearSqData();
						break;
					case FunName.ClearKzjInfo:
                        ProjectLX.Caculate.GLJ.PretrialControlPrice.ClearKzjData();
						break;
					default:
						break;
				}
				
				while(lm.Level > 0){ lm.Level--; }
				// Recalculation follows the generate or clear step, so project totals reflect the
				// changed trial data.
				this.WorkSpace.Calcer.CalcProject();
				this.WorkSpace.RefreshView(false);
				this.WorkSpace.RefreshView(false);
			}
			catch(Exception e)
			{
				// Errors from the operation or the recalculation are shown, not rethrown; a
				// failure before RefreshView leaves the view unrefreshed.
				Forms.FormHelper.ShowException(e);
			}
		}

		private enum FunName
		{
			GenerateSqInfo,
			GenerateKzjInfo,
			ClearSqInfo,
			ClearKzjInfo,
		}
		
		private void simpleButton1_Click(object sender, EventArgs e)
		{			
			Func(FunName.GenerateSqInfo);
		}
		
		private void simpleButton3_Click(object sender, EventArgs e)
		{
			Func(FunName.GenerateKzjInfo);
		}

		private void simpleButton6_Click(object sender, EventArgs e)
		{
			if (FormHelper.ShowQuestion("是否确定需要清空所有试算？") != DialogResult.Yes)
                return;
            Func(FunName.ClearSqInfo);
		}
		
		private void simpleButton4_Click(object sender, EventArgs e)
		{
			if (FormHelper.ShowQuestion("是否清除项目中所有暂估价(除(暂)人工费（暂）机械费(暂))？") != DialogResult.Yes)
                return;
            Func(FunName.ClearKzjInfo);
		}
		
        //智能分析输出
		private void simpleButton2_Click(object sender, EventArgs e)
		{
			//显示临界控制线分析表
			if(this.WorkSpace.Document.TdFileData.是否招标控制线 == 1){
				// Shown modally on the same workspace; the return skips the message below.
				XmdlfxForm cform = new XmdlfxForm();
				cform.WorkSpace = this.WorkSpace;
				cform.ShowDialog();
				return;
			}
			
			
			FormHelper.ShowMessage("请分层分步计算验证");
			return;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PretrialControlPriceForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.simpleButton1);
			this.groupBox1.Controls.Add(this.simpleButton3);
			this.groupBox1.Controls.Add(this.simpleButton2);
			this.groupBox1.Location = new System.Drawing.Point(8, -2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(269, 79);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "分析";
			// 
			// simpleButton1
			// 
			this.simpleButton1.Location = new System.Drawing.Point(7, 14);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(97, 23);
			this.simpleButton1.TabIndex = 2;
			this.simpleButton1.Text = "生成试算文件";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// simpleButton3
			// 
			this.simpleButton3.Location = new System.Drawing.Point(7, 50);
			this.simpleButton3.Name = "simpleButton3";
			this.simpleButton3.Size = new System.Drawing.Size(97, 23);
			this.simpleButton3.TabIndex = 2;
			this.simpleButton3.Text = "生成控制价试算";
			this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
			// 
			// simpleButton2
			// 
			this.simpleButton2.Location = new System.Drawing.Point(121, 14);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(97, 23);
			this.simpleButton2.TabIndex = 2;
			this.simpleButton2.Text = "智能分析输出";
			this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.simpleButton6);
			this.groupBox2.Controls.Add(this.simpleButton4);
			this.groupBox2.Controls.Add(this.simpleButton5);
			this.groupBox2.Location = new System.Drawing.Point(8, 81);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(270, 78);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "清除";
			// 
			// simpleButton6
			// 
			this.simpleButton6.Location = new System.Drawing.Point(7, 14);
			this.simpleButton6.Name = "simpleButton6";
			this.simpleButton6.Size = new System.Drawing.Size(97, 23);
			this.simpleButton6.TabIndex = 2;
			this.simpleButton6.Text = "清空所有试算";
			this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
			// 
			// simpleButton4
			// 
			this.simpleButton4.Location = new System.Drawing.Point(7, 50);
			this.simpleButton4.Name = "simpleButton4";
			this.simpleButton4.Size = new System.Drawing.Size(97, 23);
			this.simpleButton4.TabIndex = 2;
			this.simpleButton4.Text = "清除项目暂估价";
			this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
			// 
			// simpleButton5
			// 
			this.simpleButton5.Location = new System.Drawing.Point(120, 14);
			this.simpleButton5.Name = "simpleButton5";
			this.simpleButton5.Size = new System.Drawing.Size(97, 23);
			this.simpleButton5.TabIndex = 2;
			this.simpleButton5.Text = "清除报审值";
			this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
			// 
			// PretrialControlPriceForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(285, 164);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PretrialControlPriceForm";
			this.ShowInTaskbar = false;
			this.Text = "分层分步试算验证";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PretrialControlPriceForm_FormClosed);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/*清除报审值*/
		private void simpleButton5_Click(object sender, EventArgs e)
		{
			// Like the other clear action, it needs an explicit Yes.
			if (FormHelper.ShowQuestion("是否确定需要清除报审值？") != DialogResult.Yes)
				return;
			// Runs the same ClearSqInfo operation as 清空所有试算.
			Func(FunName.ClearSqInfo);
		}

		public PretrialControlPriceForm()
		{
			InitializeComponent();
		}

		private void PretrialControlPriceForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			_pretrialControlPriceForm = null;
		}
    }
}
