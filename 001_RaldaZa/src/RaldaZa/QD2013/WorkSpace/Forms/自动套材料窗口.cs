/*
 * A fixed-size dialog with two checkboxes and two buttons, obtained through a static accessor that
 * keeps one instance and builds a new one only after the old one is disposed. The workspace given
 * to the constructor goes into a static property, so every instance shares it and
 * DocumentWorkspace reads it back.
 */
using RaldaZa.QD2013.Consumption.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public class 自动套材料窗口 : Form
    {
        private static 自动套材料窗口 _Form;

        private static IDocumentWorkspace _workspace;

        private List<MaterialClass> _materiaClasslList;

        private JgFileDb _jgFileDb;

        private JgFileDb _jxFileDb;

        private Dwgc _dwgc;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private CheckBox cb12;
        private CheckBox cb17;
        private Button btnExe;
        private Button btnSaveAs;

        public static IDocumentWorkspace WorkSpace
        {
            get;
            set;
        }

        public 自动套材料窗口()
        {
            InitializeComponent();
        }

        public 自动套材料窗口(IDocumentWorkspace workspace)
            : this()
        {
            // Overwrites the shared static workspace for all instances.
            WorkSpace = workspace;
        }

        public static 自动套材料窗口 GetInstance(IDocumentWorkspace workspace)
        {
            // Calling this twice with different workspaces while the form is alive returns the
            // first form and leaves WorkSpace unchanged.
            if (_Form == null || _Form.IsDisposed)
            {
                _workspace = workspace;
                _Form = new 自动套材料窗口(workspace);
            }

            return _Form;
        }

        /// <summary>
        /// 关闭具体实例
        /// </summary>
        public static void CloseInstance()
        {
            if (_Form != null)
            {
                // Close disposes a modelessly shown form, so the next GetInstance creates a fresh
                // one.
                _Form.Close();
            }
        }

        public IDocumentWorkspace DocumentWorkspace
        {
            get { return WorkSpace; }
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
            this.groupBox1 = new GroupBox();
            this.cb12 = new CheckBox();
            this.cb17 = new CheckBox();
            this.btnExe = new Button();
            this.btnSaveAs = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb12);
            this.groupBox1.Controls.Add(this.cb17);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(336, 80);
            this.groupBox1.TabStop = false;
            // 
            // cb12
            // 
            this.cb12.AutoSize = true;
            this.cb12.Location = new System.Drawing.Point(15, 22);
            this.cb12.Name = "cb12";
            // 
            // cb17
            // 
            this.cb17.AutoSize = true;
            this.cb17.Location = new System.Drawing.Point(15, 47);
            this.cb17.Name = "cb17";
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(192, 104);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(75, 23);
            this.btnSaveAs.Text = "另存为";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            // 
            // btnExe
            // 
            this.btnExe.Location = new System.Drawing.Point(273, 104);
            this.btnExe.Name = "btnExe";
            this.btnExe.Size = new System.Drawing.Size(75, 23);
            this.btnExe.Text = "执行";
            this.btnExe.UseVisualStyleBackColor = true;
            // 
            // 自动套材料窗口
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 140);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnExe);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "自动套材料窗口";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "自动套材料";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
