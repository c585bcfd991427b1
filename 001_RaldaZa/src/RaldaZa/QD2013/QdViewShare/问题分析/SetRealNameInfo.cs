/*
 * A modal dialog offers the keys of an identity dictionary in a drop-down list. Picking a key
 * copies that identity's Mc into the name box, which the user may still edit. RealName hands back
 * the box text. The OK button closes with DialogResult.OK only when at least one identity is
 * listed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Lock;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    /// <summary>
    /// Dialog for choosing a hardware-key identity and a bidder name. RealName is read from the
    /// text box, so it reflects any edits the user made.
    /// </summary>
    public class SetRealNameInfo : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ComboBox cbCurIdents;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbTbrmc;

        public string RealName
        {
            get
            {
                return tbTbrmc.Text;
            }
        }
        /// <summary>
        /// Set only by the public constructor. Its keys fill the combo, and its values supply the
        /// Mc written into the name box.
        /// </summary>
        private Dictionary<string, MyIdentInfo> Idents
        {
            get;
            set;
        }
        private SetRealNameInfo()
        {
            InitializeComponent();
        }
        public SetRealNameInfo(Dictionary<string, MyIdentInfo> idents, string realName)
        {
            InitializeComponent();
            Idents = idents;
            // The name is assigned before Init. Selecting index 0 in Init raises
            // SelectedIndexChanged, which overwrites the name with the first identity's Name.
            // realName therefore survives only when idents is empty.
            tbTbrmc.Text = realName;
            Init();
        }

        private void Init()
        {
            cbCurIdents.Items.Clear();
            // idents must not be null. The dictionary's key order decides the combo order and
            // which identity is preselected.
            foreach (var name in Idents.Keys)
            {
                cbCurIdents.Items.Add(name);
            }
            // Setting SelectedIndex to 0 on an empty combo would throw, so an empty dictionary
            // leaves nothing selected and the name box untouched.
            if (cbCurIdents.Items.Count > 0)
            {
                cbCurIdents.SelectedIndex = 0;
            }
        }

        private void cbCurIdents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo is a DropDownList, so Text is always one of the listed keys or empty when
            // nothing is selected.
            string name = cbCurIdents.Text;
            if (Idents.ContainsKey(name))
            {
                // Unknown names leave the text box unchanged.
                tbTbrmc.Text = Idents[name].Mc;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no identity, OK is refused and the dialog can only be dismissed by closing the
            // window.
            if (cbCurIdents.Items.Count < 1)
            {
                XtraMessageBox.Show("没有加密锁，请插入加密锁或者检查加密锁！", "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult lets ShowDialog return OK, and the caller then reads RealName.
            DialogResult = DialogResult.OK;
            Close();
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
        /// Designer layout. The DropDownList style keeps the user from typing a name that is not a
        /// dictionary key.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.cbCurIdents = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbTbrmc = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "加密锁：";
            // 
            // cbCurIdents
            // 
            this.cbCurIdents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCurIdents.FormattingEnabled = true;
            this.cbCurIdents.Location = new System.Drawing.Point(95, 15);
            this.cbCurIdents.Name = "cbCurIdents";
            this.cbCurIdents.Size = new System.Drawing.Size(257, 20);
            this.cbCurIdents.TabIndex = 1;
            this.cbCurIdents.SelectedIndexChanged += new System.EventHandler(this.cbCurIdents_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "投标人名称：";
            // 
            // tbTbrmc
            // 
            this.tbTbrmc.Location = new System.Drawing.Point(95, 47);
            this.tbTbrmc.Name = "tbTbrmc";
            this.tbTbrmc.Size = new System.Drawing.Size(257, 21);
            this.tbTbrmc.TabIndex = 3;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(277, 82);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // SetRealNameInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 117);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbTbrmc);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbCurIdents);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetRealNameInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置实名信息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
