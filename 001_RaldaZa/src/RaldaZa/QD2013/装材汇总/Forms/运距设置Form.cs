/*
 * Applies three distance inputs to the ZpsClItems in SelectItems and records the change for
 * history. After parsing, with Rl and Qc required and Cb defaulting to 0, each item has its prior
 * state saved and is given the export marker and ISCJPS. RL is then set from rl, the item's ZDXZJ
 * and RL1, qc and cy, after which XZX, XZY and XZZ are scaled by qc and ZDXZJ is raised by rl. The
 * saved mementos go to a factory added to LogList under the current history step's name. That
 * factory builds a ZpsClList from them, passes it to ReplaceReuiredData and returns a
 * ZpsClListHistoryMemento.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总.Forms
{
    public class 运距设置Form : Form
    {
        public 运距设置Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rl and Qc must parse, otherwise the dialog stays open. SelectItems and Workspace must be
        /// set beforehand.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            double rl;
            double qc;
            double cy;
            List<IMemento> mt = new List<IMemento>();
            // && stops at the first failed parse, so a bad Rl leaves Qc unparsed. The same message
            // is shown either way.
            if (!(double.TryParse(this.txtRl.Text, out rl) && double.TryParse(this.txtQc.Text, out qc)))
            {
                MessageBox.Show("请输入运距,或输入正确的半径.", "提示消息");
                return;
            }
            else
            {
                // A missing or bad Cb is not an error: cy becomes 0 and the box is rewritten so it
                // shows the value used.
                if (!double.TryParse(this.txtCb.Text, out cy))
                {
                    cy = 0.0;
                    this.txtCb.Text = "0.0";
                }
                // A zero increment is taken as 1, keeping the division by qc finite.
                if (qc == 0.0)
                {
                    qc = 1.0;
                    txtQc.Text = "1.0";
                }

                // Each item is changed in place, so the caller's list sees the new values.
                SelectItems.ForEach(item =>
                {
                    // Saved before any change, so the memento holds the prior state.
                    IMemento m = item.SaveToMemento();
                    // Must match the marker that 提取定额主材设备Form tests, tab included.
                    item.YSLB = "导出文件\t";
                    item.ISCJPS = true;
                    item.RL = 0.0;
                    // Example: ZDXZJ 10, RL1 50, rl 80, qc 4, cy 0.5 gives 0.5 + (80-10-50)/4 +
                    // 0.5 = 6.0.
                    if (rl < item.ZDXZJ)
                    {
                        // Below ZDXZJ nothing is charged and cy is not added either. With ZDXZJ 10
                        // and rl 8, RL is 0.
                        item.RL = 0.0;
                    }
                    else if (rl <= (item.ZDXZJ + item.RL1))
                    {
                        // Example: with ZDXZJ 10, RL1 50, rl 40 and cy 0.5, 40 lies within 10 +
                        // 50, so RL is 0.5 + 0.5 = 1.0 for any rl in that band.
                        item.RL = Math.Round(item.RL1 / 100.0, 3) + cy;
                    }
                    else if (rl > (item.ZDXZJ + item.RL1))
                    {
                        item.RL = (((Math.Round(item.RL1 / 100.0, 3) + Math.Round(((rl - item.ZDXZJ) - item.RL1) / qc, 3)) + cy));
                    }
                    // These run after RL is computed, so RL uses the old ZDXZJ. Each confirm
                    // compounds XZ* and ZDXZJ.
                    item.XZX *= qc;
                    item.XZY *= qc;
                    item.XZZ *= qc;
                    item.ZDXZJ += rl;
                    mt.Add(m);
                });
                // The factory runs later and reads mt as captured.
                Workspace.DocumentModel.LogList.Add(Workspace.View.ServiceProvider.GetService<IHistoryService>().GetCurActionStep().Name, new Func<IDocumentWorkspace, IHistoryMemento>(work =>
                {
                    ZpsClList zpsi = new ZpsClList();
                    zpsi.AddRange(mt);

                    work.DocumentModel.ZpsClList.ReplaceReuiredData(null, zpsi);
                    // The factory works on the workspace passed to it, not on this form's
                    // Workspace.
                    return new ZpsClListHistoryMemento(zpsi);
                }));
            }
            // Reached only after both required values parse, since the error branch returns first.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Read on confirm for the model's LogList and the IHistoryService.
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get;
            set;
        }

        public List<ZpsClItem> SelectItems
        {
            get;
            set;
        }


        public ZpsClList AllItems
        {
            get;
            set;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtCb feeds cy, txtRl feeds rl and txtQc feeds qc in button1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtRl = new System.Windows.Forms.TextBox();
            this.txtCb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtQc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkAllXm = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(33, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "直径（半径）m";
            // 
            // txtRl
            // 
            this.txtRl.Location = new System.Drawing.Point(121, 62);
            this.txtRl.Name = "txtRl";
            this.txtRl.Size = new System.Drawing.Size(74, 21);
            this.txtRl.TabIndex = 1;
            // 
            // txtCb
            // 
            this.txtCb.Location = new System.Drawing.Point(121, 29);
            this.txtCb.Name = "txtCb";
            this.txtCb.Size = new System.Drawing.Size(74, 21);
            this.txtCb.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(33, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "超运距系数m";
            // 
            // txtQc
            // 
            this.txtQc.Location = new System.Drawing.Point(121, 95);
            this.txtQc.Name = "txtQc";
            this.txtQc.Size = new System.Drawing.Size(74, 21);
            this.txtQc.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(31, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "圈每增减长度m";
            // 
            // chkAllXm
            // 
            this.chkAllXm.AutoSize = true;
            this.chkAllXm.Location = new System.Drawing.Point(35, 150);
            this.chkAllXm.Name = "chkAllXm";
            this.chkAllXm.Size = new System.Drawing.Size(60, 16);
            this.chkAllXm.TabIndex = 3;
            this.chkAllXm.Text = "所有项";
            this.chkAllXm.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(59, 197);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "确认";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(158, 197);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // 运距设置Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 236);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.chkAllXm);
            this.Controls.Add(this.txtCb);
            this.Controls.Add(this.txtQc);
            this.Controls.Add(this.txtRl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "运距设置Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "运距设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRl;
        private System.Windows.Forms.TextBox txtCb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtQc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkAllXm;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
