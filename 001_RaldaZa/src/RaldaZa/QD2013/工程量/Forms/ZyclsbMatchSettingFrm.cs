/*
 * Options dialog titled 工程构件调取借鉴 - 选项设置. The boxes start from a ZyclMatchSetting and a
 * default-material flag, the caller reads the choices back through the four properties, and 确认
 * closes the dialog with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.工程量.Forms
{
    public class ZyclsbMatchSettingFrm : Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckBox ckbKeepDjWhenReplace;
        private System.Windows.Forms.CheckBox ckbReplaceZc;
        private System.Windows.Forms.CheckBox ckbShowUnmatchedFirst;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox ckbFocusFirstWhenRefresh;
        private System.Windows.Forms.CheckBox ckbSetDefaultMaterial;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        public bool KeepDjWhenReplace
        {
            get
            {
                return ckbKeepDjWhenReplace.Checked;
            }
        }

        public bool ShowUnmatchedFirst
        {
            get
            {
                return ckbShowUnmatchedFirst.Checked;
            }
        }

        public bool FocusFirstWhenRefresh
        {
            get
            {
                return ckbFocusFirstWhenRefresh.Checked;
            }
        }

        public bool SetDefaultMaterial
        {
            get
            {
                return ckbSetDefaultMaterial.Checked;
            }
        }

        public ZyclsbMatchSettingFrm()
        {
            InitializeComponent();
            MaximizeBox = false;
            MinimizeBox = false;
            CenterToParent();
        }

        /// <summary>
        /// this() runs InitializeComponent first, so the boxes exist before their Checked values
        /// are copied from setting.
        /// </summary>
        public ZyclsbMatchSettingFrm(ZyclMatchSetting setting, bool isSetDefaultMaterial)
            : this()
        {
            ckbKeepDjWhenReplace.Checked = setting.KeepDjWhenReplace;
            ckbShowUnmatchedFirst.Checked = setting.ShowUnmatchedFirst;
            ckbFocusFirstWhenRefresh.Checked = setting.FocusFirstWhenRefresh;
            ckbSetDefaultMaterial.Checked = isSetDefaultMaterial;


            //2016-04-15 配合主材设置中的复选框，将该功能去掉
            {
                // The default-material box starts hidden and comes back only through
                // SetMaterialNavigation. The other three boxes get new Y positions from ck2IntKv
                // and keep their X positions.
                ckbSetDefaultMaterial.Visible = false;
                var ck2IntKv = new Dictionary<CheckBox, int>
                {
                    {ckbKeepDjWhenReplace, 5},
                    {ckbShowUnmatchedFirst, 6},
                    {ckbFocusFirstWhenRefresh, 7}
                };
                foreach (var item in ck2IntKv)
                {
                    item.Key.Location = new Point(item.Key.Location.X,item.Value);
                }
            }
          
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only this button returns OK; closing the window any other way leaves the dialog
            // result as Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        public void SetMaterialNavigation()
        {
            ckbSetDefaultMaterial.Visible = true;
            // The width and height are sized through the 多屏工具 helpers for 300 by 170, and the form
            // is then centred on the screen.
            Size= new Size(princeBill.WLib.AreaPro.多屏工具.getScreenAbsWitdh(300), princeBill.WLib.AreaPro.多屏工具.getScreenAbsHeight(170));
            CenterToScreen();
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
        /// Designer layout: five boxes stacked top-down in flowLayoutPanel1, with ckbReplaceZc
        /// disabled, hidden and read by no property, and the 确认 button wired to btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZyclsbMatchSettingFrm));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.ckbKeepDjWhenReplace = new System.Windows.Forms.CheckBox();
            this.ckbReplaceZc = new System.Windows.Forms.CheckBox();
            this.ckbShowUnmatchedFirst = new System.Windows.Forms.CheckBox();
            this.ckbFocusFirstWhenRefresh = new System.Windows.Forms.CheckBox();
            this.ckbSetDefaultMaterial = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.ckbKeepDjWhenReplace);
            this.flowLayoutPanel1.Controls.Add(this.ckbReplaceZc);
            this.flowLayoutPanel1.Controls.Add(this.ckbShowUnmatchedFirst);
            this.flowLayoutPanel1.Controls.Add(this.ckbFocusFirstWhenRefresh);
            this.flowLayoutPanel1.Controls.Add(this.ckbSetDefaultMaterial);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1, 6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(297, 129);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // ckbKeepDjWhenReplace
            // 
            this.ckbKeepDjWhenReplace.AutoSize = true;
            this.ckbKeepDjWhenReplace.Location = new System.Drawing.Point(3, 3);
            this.ckbKeepDjWhenReplace.Name = "ckbKeepDjWhenReplace";
            this.ckbKeepDjWhenReplace.Size = new System.Drawing.Size(168, 21);
            this.ckbKeepDjWhenReplace.TabIndex = 0;
            this.ckbKeepDjWhenReplace.Text = "替换规格时保持单价不变";
            this.ckbKeepDjWhenReplace.UseVisualStyleBackColor = true;
            // 
            // ckbReplaceZc
            // 
            this.ckbReplaceZc.AutoSize = true;
            this.ckbReplaceZc.Enabled = false;
            this.ckbReplaceZc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ckbReplaceZc.Location = new System.Drawing.Point(3, 30);
            this.ckbReplaceZc.Name = "ckbReplaceZc";
            this.ckbReplaceZc.Size = new System.Drawing.Size(239, 21);
            this.ckbReplaceZc.TabIndex = 1;
            this.ckbReplaceZc.Text = "清单内项目替换主材时按照主材单价计算";
            this.ckbReplaceZc.UseVisualStyleBackColor = true;
            this.ckbReplaceZc.Visible = false;
            // 
            // ckbShowUnmatchedFirst
            // 
            this.ckbShowUnmatchedFirst.AutoSize = true;
            this.ckbShowUnmatchedFirst.Location = new System.Drawing.Point(3, 57);
            this.ckbShowUnmatchedFirst.Name = "ckbShowUnmatchedFirst";
            this.ckbShowUnmatchedFirst.Size = new System.Drawing.Size(196, 21);
            this.ckbShowUnmatchedFirst.TabIndex = 2;
            this.ckbShowUnmatchedFirst.Text = "配比设置中始终置顶未配比项";
            this.ckbShowUnmatchedFirst.UseVisualStyleBackColor = true;
            // 
            // ckbFocusFirstWhenRefresh
            // 
            this.ckbFocusFirstWhenRefresh.AutoSize = true;
            this.ckbFocusFirstWhenRefresh.Location = new System.Drawing.Point(3, 84);
            this.ckbFocusFirstWhenRefresh.Name = "ckbFocusFirstWhenRefresh";
            this.ckbFocusFirstWhenRefresh.Size = new System.Drawing.Size(167, 21);
            this.ckbFocusFirstWhenRefresh.TabIndex = 3;
            this.ckbFocusFirstWhenRefresh.Text = "替换后始终选中第一行";
            this.ckbFocusFirstWhenRefresh.UseVisualStyleBackColor = true;
            // 
            // ckbSetDefaultMaterial
            // 
            this.ckbSetDefaultMaterial.AutoSize = true;
            this.ckbSetDefaultMaterial.Location = new System.Drawing.Point(3, 111);
            this.ckbSetDefaultMaterial.Name = "ckbSetDefaultMaterial";
            this.ckbSetDefaultMaterial.Size = new System.Drawing.Size(222, 21);
            this.ckbSetDefaultMaterial.TabIndex = 4;
            this.ckbSetDefaultMaterial.Text = "选择材料时将客户端设置为导航器";
            this.ckbSetDefaultMaterial.UseVisualStyleBackColor = true;
            this.ckbSetDefaultMaterial.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(109, 131);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "确认";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ZyclsbMatchSettingFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 160);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ZyclsbMatchSettingFrm";
            this.ShowInTaskbar = false;
            this.Text = "工程构件调取借鉴 - 选项设置";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
