/*
 * A single shared tool window that applies one color or one row category to the editable rows of a
 * tree list in one recorded step. GetInstance stores the tree list in a static field and reuses
 * the form until it is disposed, and Init then places and shows the window and binds the
 * workspace. A click on the color editor or a pick in the category box runs a batch change only
 * when the owner is an AppWorkspace. Workspace events are suspended, the rows that would change
 * are gathered into TreeListNodes, and DataHelp applies them with the workspace history recorder.
 * A data-changed notice is raised at the end.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
namespace RaldaZa.QD2013.材料汇总
{
    public class ColorTagFrm : Form
    {
        private static ColorTagFrm _ColorTag = null;
        IDocumentWorkspace _workspace = null;
        static TreeList _treeList;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ColorTagFrm()
        {
            InitializeComponent();
            this.colorEdit1.Color = Color.Red;
        }

        public static TreeList TreeList { get => _treeList; set => _treeList = value; }

        /// <summary>
        /// The static tree list is replaced on every call, even when the existing form is reused,
        /// so batch changes act on the list passed most recently.
        /// </summary>
        public static ColorTagFrm GetInstance(TreeList treeList)
        {
            TreeList = treeList;
            if (_ColorTag == null || _ColorTag.IsDisposed)
            {
                _ColorTag = new ColorTagFrm();
            }
            return _ColorTag;
        }

        private void ColorTag_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        public void Init(Form owner, int left, int top, IDocumentWorkspace workspace)
        {
            // The height is the button height plus 90 plus 42 padding; with the designer's
            // 33-pixel button that gives 165.
            var wntHeight = this.button1.Height + 90;
            var padding = 42;
            this.Size = new System.Drawing.Size(this.Size.Width, wntHeight + padding);
            this.Owner = owner;
            if (Owner != null)
            {
                this.Owner.AddOwnedForm(this);
            }
            // Puts the window at left and top, measured from the owner's top-left corner.
            this.Location = new Point(owner.Location.X + left, owner.Location.Y + top);
            this.Show();
            _workspace = workspace;
            if (this._workspace != null)
            {
                this._workspace.FormClosed += ColorTag_FormClosed;
            }

        }
        private void colorEdit1_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void colorEdit1_Click(object sender, EventArgs e)
        {
            // Black counts as no choice, so nothing is applied.
            if (this.colorEdit1.Color == Color.Black)
            {
                return;
            }

            var color = this.colorEdit1.Color.ToArgb();
            if (this.Owner is AppWorkspace)
            {
                this.ChangeRowColor(color);
            }
        }

        /// <summary>
        /// 批量改行颜色
        /// </summary>
        public void ChangeRowColor(int color, bool isClearRowSymbol = false)
        {
            // Events stay suspended for the whole batch, and one RaiseDataChanged follows at the
            // end.
            this._workspace.SuspendEvent = true;
            var rows = DataHelp.GetRowsEditAble1();
            TreeListNodes nodes = new TreeListNodes(TreeList);
            foreach (var row in rows)
            {
                // Without clearing, a row is taken only when both its color and its Symbol2 differ
                // from the new ones, so a row that is already red, or already in the selected
                // category, is skipped.
                if (isClearRowSymbol == false && row.Color != color && row.Symbol2 != this.comboBoxEdit2.SelectedIndex)  // 添加不清空行符号
                {
                    nodes.Add(row);
                    continue;
                }
                // With clearing, color is ignored and any row whose Symbol2 differs from the
                // selected category is taken.
                if (isClearRowSymbol == true && row.Symbol2 != this.comboBoxEdit2.SelectedIndex)
                {
                    nodes.Add(row);
                }

            }

            DataHelp.SetRowsColor1(nodes, color, _workspace.HistoryRecorder);
            this._workspace.SuspendEvent = false;
            this._workspace.RaiseDataChanged();
            // The workspace reference is cleared after each batch, so Init must run again before
            // the next change made through this form.
            this._workspace = null;
        }


        private void comboBoxEdit2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxEdit2.SelectedIndex == -1)
            {
                return;
            }
            if (this.Owner is AppWorkspace)
            {
                this.ChangeRowSymbol();
            }
        }

        private void comboBoxEdit2_Click(object sender, EventArgs e)
        {
            if (this.comboBoxEdit2.SelectedIndex == -1)
            {
                return;
            }
            if (this.Owner is AppWorkspace)
            {
                this.ChangeRowSymbol();
            }
        }

        /// <summary>
        /// 批量改行符号
        /// </summary>
        public void ChangeRowSymbol()
        {
            this._workspace.SuspendEvent = true;
            List<IMemento> list = new List<IMemento>();

            var rows = DataHelp.GetRowsEditAble1();

            TreeListNodes nodes = new TreeListNodes(TreeList);
            foreach (var row in rows)
            {
                // The category box index is compared directly to Symbol2, so the order of its
                // items must match the Symbol2 codes.
                if (row.Symbol2 != this.comboBoxEdit2.SelectedIndex)
                {
                    nodes.Add(row);
                }
            }
            // Hands over no color, only the selected index, together with the history recorder.
            DataHelp.ChangeRowColorOrSymbol(nodes, null, this.comboBoxEdit2.SelectedIndex, _workspace.HistoryRecorder);
            this._workspace.SuspendEvent = false;
            this._workspace.RaiseDataChanged();
            this._workspace = null;
        }


        private void button1_Click(object sender, EventArgs e)
        {
            Close();
            // Closes the window first, then detaches it from its owner.
            this.Owner.RemoveOwnedForm(this);
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.colorEdit1 = new DevExpress.XtraEditors.ColorEdit();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxEdit2 = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // colorEdit1
            // 
            this.colorEdit1.Location = new System.Drawing.Point(70, 12);
            this.colorEdit1.Name = "colorEdit1";
            this.colorEdit1.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.colorEdit1.Properties.HideSelection = false;
            this.colorEdit1.Size = new System.Drawing.Size(120, 20);
            this.colorEdit1.TabIndex = 0;
            this.colorEdit1.EditValueChanged += new System.EventHandler(this.colorEdit1_EditValueChanged);
            this.colorEdit1.Click += new System.EventHandler(this.colorEdit1_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(175, 107);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(131, 33);
            this.button1.TabIndex = 2;
            this.button1.Text = "关闭(&C)";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(62, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "行类别：";
            // 
            // comboBoxEdit2
            // 
            this.comboBoxEdit2.Location = new System.Drawing.Point(123, 86);
            this.comboBoxEdit2.Name = "comboBoxEdit2";
            this.comboBoxEdit2.Properties.Items.AddRange(new object[] {
            "无",
            "判断横线",
            "小计符号",
            "空白行",
            "不减",
            "实体分项",
            "分公司",
            "材料对量",
            "工料机小计",
            "措施费小计",
            "开小计口"});
            this.comboBoxEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit2.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEdit2.TabIndex = 6;
            this.comboBoxEdit2.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit2_SelectedIndexChanged);
            this.comboBoxEdit2.Click += new System.EventHandler(this.comboBoxEdit2_Click);
            // 
            // ColorTagFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 158);
            this.Controls.Add(this.comboBoxEdit2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.colorEdit1);
            this.Name = "ColorTagFrm";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Text = "批量设置-行";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ColorTag_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit2.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.ColorEdit colorEdit1;

        private System.Windows.Forms.Button button1;

        private System.Windows.Forms.Label label2;

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit2;
    }
}
