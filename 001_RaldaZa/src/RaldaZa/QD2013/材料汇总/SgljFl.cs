/*
 * Lets the user pick one category from the tvCatalogs tree. 确定 or a double-click copies the
 * selected node's code and name into lb and lbName and closes the dialog, while 关闭 closes it
 * without touching them. The tree is public, and only a node whose Tag holds a CategoryItem can be
 * confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// Dialog for picking a category from tvCatalogs. After DialogResult.OK, the caller reads lb
    /// (CateCode) and lbName (CateName) of the chosen node.
    /// </summary>
    public class SgljFl : Form
    {
        public List<CategoryItem> _cateDatas;

        public SgljFl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// lb and lbName stay null until a category is confirmed. Closing with 关闭 keeps whatever
        /// values they already had.
        /// </summary>
        private string _lb;
        public string lb
        {
            get { return _lb; }
            set { _lb = value; }
        }
        private string _lbName;
        public string lbName
        {
            get { return _lbName; }
            set { _lbName = value; }
        }


        /// <summary>
        ///绑定TreeView
        /// </summary>
        public void BandTree()
        {
        }



        private void rbtSet_Click(object sender, EventArgs e)
        {
            if (tvCatalogs.SelectedNode == null)
            {
                return;
            }
            // Only a node whose Tag is a CategoryItem can be chosen. Any other node leaves the
            // dialog open and lb unchanged.
            CategoryItem data = tvCatalogs.SelectedNode.Tag as CategoryItem;
            if (data == null)
            {
                return;
            }
            lb = data.CateCode;
            lbName = data.CateName;
            this.Close();
            this.DialogResult = DialogResult.OK;
        }

        private void rbtClose_Click(object sender, EventArgs e)
        {
            // Neither lb nor lbName is set on this path, so a caller that checks for
            // DialogResult.OK sees no choice.
            this.Close();
        }

        /// <summary>
        /// Double-clicking a node acts like 确定. ResultException messages are shown to the user, and
        /// other exceptions go to ExceptionProcess.
        /// </summary>
        private void tvCatalogs_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (tvCatalogs.SelectedNode != null)
                {
                    // Passing null sender and arguments works because rbtSet_Click reads only
                    // tvCatalogs.
                    rbtSet_Click(null, null);
                }
            }
            catch (RaldaZa.Framework.Core.Exceptions.ResultException ex)
            {
                MessageBoxEx.Show("author:张明" + ex.Message);
            }
            catch (Exception ex)
            {
                RaldaZa.QD2013.Main.ClientExceptionHandle.ShowExceptionMessageBox(ex);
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtClose = new System.Windows.Forms.Button();
            this.rbtSet = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tvCatalogs = new System.Windows.Forms.TreeView();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtClose);
            this.panel1.Controls.Add(this.rbtSet);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 421);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(384, 40);
            this.panel1.TabIndex = 1;
            // 
            // rbtClose
            // 
            this.rbtClose.Location = new System.Drawing.Point(297, 8);
            this.rbtClose.Name = "rbtClose";
            this.rbtClose.Size = new System.Drawing.Size(75, 25);
            this.rbtClose.TabIndex = 2;
            this.rbtClose.Text = "关闭";
            this.rbtClose.UseVisualStyleBackColor = true;
            this.rbtClose.Click += new System.EventHandler(this.rbtClose_Click);
            // 
            // rbtSet
            // 
            this.rbtSet.Location = new System.Drawing.Point(210, 8);
            this.rbtSet.Name = "rbtSet";
            this.rbtSet.Size = new System.Drawing.Size(75, 25);
            this.rbtSet.TabIndex = 1;
            this.rbtSet.Text = "确定";
            this.rbtSet.UseVisualStyleBackColor = true;
            this.rbtSet.Click += new System.EventHandler(this.rbtSet_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择分类";
            // 
            // tvCatalogs
            // 
            this.tvCatalogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCatalogs.HideSelection = false;
            this.tvCatalogs.Location = new System.Drawing.Point(0, 0);
            this.tvCatalogs.Name = "tvCatalogs";
            this.tvCatalogs.Size = new System.Drawing.Size(384, 421);
            this.tvCatalogs.TabIndex = 0;
            this.tvCatalogs.DoubleClick += new System.EventHandler(this.tvCatalogs_DoubleClick);
            // 
            // SgljFl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 461);
            this.Controls.Add(this.tvCatalogs);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SgljFl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择分类";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button rbtClose;
        private System.Windows.Forms.Button rbtSet;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Public so code outside the dialog can add nodes. HideSelection is false, so the chosen
        /// node stays highlighted when the tree loses focus.
        /// </summary>
        public System.Windows.Forms.TreeView tvCatalogs;
        #endregion
    }
}
