/*
 * Dialog that shows a project's control-price settings. Init turns the config items into a memento
 * and reads a Kzjsz from it. It copies the two price texts, the max-value flag and the report
 * colour into the controls. Picking a colour tints the measures-price box. Key and mouse release
 * on either price box go to one shared handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json.Linq;
using RaldaZa.QD2013.QDCommon;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Model.控制价;
using System.Drawing.Drawing2D;

namespace RaldaZa.QD2013.WorkSpace.输入设置
{
    /// <summary>
    /// 控制价设置窗体
    /// </summary>
    public class 控制价设置窗体 : Form
    {
        /// <summary>
        /// 控制价设置窗体
        /// </summary>
        public 控制价设置窗体()
        {
            // Init must run after the constructor, because it writes into controls that
            // InitializeComponent creates here.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="cfgItem"></param>
        public void Init(IEnumerable<CfgItem> cfgItem)
        {
            // The as cast yields null when the memento has no Kzjsz under this key or holds
            // another type. In that case the controls keep their designer values.
            var memento = cfgItem.GetMemento();
            var kzjsz = memento.GetValue(Core.KzjszKey) as Kzjsz;

            if (null != kzjsz)
            {
                txtFbfxKzj.Text = kzjsz.Fbfxkzj;
                txtCsKzj.Text = kzjsz.Cskzj;

                // Checked only when Fljsdj equals CxConst.JsdjZdz exactly. Any other value,
                // including null, leaves it unchecked.
                chkDjBig.Checked = kzjsz.Fljsdj == CxConst.JsdjZdz;

                // The colour is set after the texts. If this raises EditValueChanged, txtCsKzj is
                // tinted while its text is already filled.
                cedtColor.SetColorMemento(kzjsz.ReportColor);
            }
        }

        private void coloredit_EditValueChanged(object sender, EventArgs e)
        {
            // Shows the picked colour as the background of the measures-price box, so the user
            // sees the highlight colour before it is used.
            txtCsKzj.BackColor = cedtColor.Color;
        }

        /// <summary>
        /// 复选框 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckedChangedAction(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 设置鼠标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_MouseUp(object sender, EventArgs e)
        {
            // Mouse release and key release both route to TextSelectionChange, so caret moves by
            // either means pass through one place.
            TextSelectionChange(sender);
        }

        /// <summary>
        /// 设置键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_KeyUp(object sender, KeyEventArgs e)
        {
            TextSelectionChange(sender);
        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared target of KeyUp and MouseUp on txtFbfxKzj and txtCsKzj. Sender is the text box
        /// that raised the event.
        /// </summary>
        private void TextSelectionChange(object sender)
        {
        }

        /// <summary>
        /// Wired to TextChanged on both price boxes, so it also runs when Init fills them from
        /// Kzjsz.
        /// </summary>
        private void TextChangedAction(object sender, EventArgs e)
        {
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Init fills it from Kzjsz.Cskzj, and the colour editor's handler sets its background.
        /// </summary>
        private System.Windows.Forms.TextBox txtCsKzj;
        /// <summary>
        /// Init fills it from Kzjsz.Fbfxkzj.
        /// </summary>
        private System.Windows.Forms.TextBox txtFbfxKzj;
        /// <summary>
        /// Init checks it only when Kzjsz.Fljsdj equals CxConst.JsdjZdz. Its CheckedChanged goes to
        /// CheckedChangedAction.
        /// </summary>
        private System.Windows.Forms.CheckBox chkDjBig;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ColorEdit cedtColor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both price text boxes share the same four handlers. The group box fills the 300 by 160
        /// client area and holds every control.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCsKzj = new System.Windows.Forms.TextBox();
            this.txtFbfxKzj = new System.Windows.Forms.TextBox();
            this.chkDjBig = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cedtColor = new DevExpress.XtraEditors.ColorEdit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cedtColor);
            this.groupBox1.Controls.Add(this.txtCsKzj);
            this.groupBox1.Controls.Add(this.txtFbfxKzj);
            this.groupBox1.Controls.Add(this.chkDjBig);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            // 
            // txtCsKzj
            // 
            this.txtCsKzj.Location = new System.Drawing.Point(130, 52);
            this.txtCsKzj.Size = new System.Drawing.Size(140, 21);
            this.txtCsKzj.Name = "txtCsKzj";
            this.txtCsKzj.TextChanged += new System.EventHandler(this.TextChangedAction);
            this.txtCsKzj.DoubleClick += new System.EventHandler(this.textBox_DoubleClick);
            this.txtCsKzj.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            this.txtCsKzj.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseUp);
            // 
            // txtFbfxKzj
            // 
            this.txtFbfxKzj.Location = new System.Drawing.Point(130, 22);
            this.txtFbfxKzj.Size = new System.Drawing.Size(140, 21);
            this.txtFbfxKzj.Name = "txtFbfxKzj";
            this.txtFbfxKzj.TextChanged += new System.EventHandler(this.TextChangedAction);
            this.txtFbfxKzj.DoubleClick += new System.EventHandler(this.textBox_DoubleClick);
            this.txtFbfxKzj.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            this.txtFbfxKzj.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseUp);
            // 
            // chkDjBig
            // 
            this.chkDjBig.Location = new System.Drawing.Point(130, 80);
            this.chkDjBig.Size = new System.Drawing.Size(140, 24);
            this.chkDjBig.Text = "取最大值";
            this.chkDjBig.Name = "chkDjBig";
            this.chkDjBig.CheckedChanged += new System.EventHandler(this.CheckedChangedAction);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 115);
            this.label4.Size = new System.Drawing.Size(110, 21);
            this.label4.Text = "报表标记颜色";
            this.label4.Name = "label4";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 84);
            this.label3.Size = new System.Drawing.Size(110, 21);
            this.label3.Text = "计算单价";
            this.label3.Name = "label3";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 55);
            this.label2.Size = new System.Drawing.Size(110, 21);
            this.label2.Text = "措施项目控制价";
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Size = new System.Drawing.Size(110, 21);
            this.label1.Text = "分部分项控制价";
            this.label1.Name = "label1";
            // 
            // cedtColor
            // 
            this.cedtColor.Location = new System.Drawing.Point(130, 112);
            this.cedtColor.Size = new System.Drawing.Size(140, 21);
            this.cedtColor.Name = "cedtColor";
            this.cedtColor.EditValueChanged += new System.EventHandler(this.coloredit_EditValueChanged);
            // 
            // 控制价设置窗体
            // 
            this.ClientSize = new System.Drawing.Size(300, 160);
            this.Controls.Add(this.groupBox1);
            this.Name = "控制价设置窗体";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
