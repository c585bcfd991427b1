/*
 * Shows five check boxes and an OK button in an auto-sizing flow panel whose texts and positions
 * come from the form's resources. The user's choices come back through four read-only properties
 * that return the boxes' live Checked state, so callers read them after ShowDialog returns. The
 * setting constructor copies saved values over the resource state, but FocusFirstWhenRefresh has
 * no saved source there, and ckbReplaceZc is shown but never read. OK is also the AcceptButton, so
 * Enter confirms; there is no Cancel button, and closing a modal dialog from the title bar leaves
 * DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model.工具类;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// Options dialog for replacement-material matching. Callers read the four properties after it
    /// closes.
    /// </summary>
    public class ZyclMatchOptionsForm : Form
    {
        /// <summary>
        /// 替换材料时的是否保留定价
        /// </summary>
        public bool KeepDjWhenReplace { get { return ckbKeepDjWhenReplace.Checked; } }
        /// <summary>
        /// 是否显示优先显示不匹配材料
        /// </summary>
        public bool ShowUnmatchedFirst { get { return ckbShowUnmatchedFirst.Checked; } }
        /// <summary>
        /// 刷新是否定位首个项目
        /// </summary>
        public bool FocusFirstWhenRefresh { get { return ckbFocusFirstWhenRefresh.Checked; } }
        /// <summary>
        /// 是否启用缺省匹配材料
        /// </summary>
        public bool SetDefaultMaterial { get { return ckbSetDefaultMaterial.Checked; } }

        public ZyclMatchOptionsForm()
        {
            // Leaves every box in the state the resources give it.
            InitializeComponent();
        }

        /// <summary>
        /// setting is dereferenced at once, so it must not be null.
        /// </summary>
        public ZyclMatchOptionsForm(ZyclMatchSetting setting,bool isSetDefaultMaterial)
        {
            InitializeComponent();
            // These assignments must follow InitializeComponent, which creates the boxes and
            // applies the resource defaults that they override.
            this.ckbKeepDjWhenReplace.Checked = setting.IsKeepDjWhenReplace;
            this.ckbShowUnmatchedFirst.Checked = setting.IsShowUnmatchedFirst;
            // When isSetDefaultMaterial is true, the default-material box keeps its designer state
            // instead of the saved setting, and focus stays where the form puts it.
            if (!isSetDefaultMaterial)
            {
                this.ckbSetDefaultMaterial.Checked = setting.SetDefaultMaterial;
            }
            if (!isSetDefaultMaterial)
            {
                //visible = true的才能被选中 才能获取到焦点
                this.btnOK.Select();
                // Select makes the button the form's active control even before the form is shown,
                // while Focus only takes effect once the button is visible.
                this.btnOK.Focus();
            }
        }

        /// <summary>
        /// Places the unmatched-first box directly under the default-material box. Example: that
        /// box at (12, 40) with height 20 moves this one to (12, 60).
        /// </summary>
        public void SetMaterialNavigation()
        {
            this.ckbShowUnmatchedFirst.Location = new System.Drawing.Point(ckbSetDefaultMaterial.Location.X
                                                , ckbSetDefaultMaterial.Location.Y + ckbSetDefaultMaterial.Size.Height);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult is enough to close a modal dialog. Close also ends the form
            // when it was shown modelessly.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        #region 窗口组件
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only non-control components; the controls themselves are disposed
            // by base.Dispose through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗体控件。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZyclMatchOptionsForm));
            this.ckbKeepDjWhenReplace = new System.Windows.Forms.CheckBox();
            this.ckbReplaceZc = new System.Windows.Forms.CheckBox();
            this.ckbShowUnmatchedFirst = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.ckbFocusFirstWhenRefresh = new System.Windows.Forms.CheckBox();
            this.ckbSetDefaultMaterial = new System.Windows.Forms.CheckBox();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanel1.Controls.Add(this.ckbKeepDjWhenReplace);
            flowLayoutPanel1.Controls.Add(this.ckbSetDefaultMaterial);
            flowLayoutPanel1.Controls.Add(this.ckbReplaceZc);
            flowLayoutPanel1.Controls.Add(this.ckbShowUnmatchedFirst);
            flowLayoutPanel1.Controls.Add(this.ckbFocusFirstWhenRefresh);
            flowLayoutPanel1.Controls.Add(this.btnOK);
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // ckbKeepDjWhenReplace
            // 
            resources.ApplyResources(this.ckbKeepDjWhenReplace, "ckbKeepDjWhenReplace");
            this.ckbKeepDjWhenReplace.Name = "ckbKeepDjWhenReplace";
            this.ckbKeepDjWhenReplace.UseVisualStyleBackColor = true;
            // 
            // ckbReplaceZc
            // 
            resources.ApplyResources(this.ckbReplaceZc, "ckbReplaceZc");
            this.ckbReplaceZc.Name = "ckbReplaceZc";
            this.ckbReplaceZc.UseVisualStyleBackColor = true;
            // 
            // ckbShowUnmatchedFirst
            // 
            resources.ApplyResources(this.ckbShowUnmatchedFirst, "ckbShowUnmatchedFirst");
            this.ckbShowUnmatchedFirst.Name = "ckbShowUnmatchedFirst";
            this.ckbShowUnmatchedFirst.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ckbFocusFirstWhenRefresh
            // 
            resources.ApplyResources(this.ckbFocusFirstWhenRefresh, "ckbFocusFirstWhenRefresh");
            this.ckbFocusFirstWhenRefresh.Name = "ckbFocusFirstWhenRefresh";
            this.ckbFocusFirstWhenRefresh.UseVisualStyleBackColor = true;
            // 
            // ckbSetDefaultMaterial
            // 
            resources.ApplyResources(this.ckbSetDefaultMaterial, "ckbSetDefaultMaterial");
            this.ckbSetDefaultMaterial.Name = "ckbSetDefaultMaterial";
            this.ckbSetDefaultMaterial.UseVisualStyleBackColor = true;
            // 
            // ZyclMatchOptionsForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZyclMatchOptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }


        #region 私有变量
        /// <summary>
        /// 容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// ckbReplaceZc has no public property, so its state never reaches the caller.
        /// </summary>
        private System.Windows.Forms.CheckBox ckbKeepDjWhenReplace;
        private System.Windows.Forms.CheckBox ckbReplaceZc;
        private System.Windows.Forms.CheckBox ckbShowUnmatchedFirst;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox ckbFocusFirstWhenRefresh;
        private System.Windows.Forms.CheckBox ckbSetDefaultMaterial;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        #endregion//私有变量
        #endregion//窗口组件
    }
}
