/*
 * A dialog in which the user ticks unit projects in a tree. The Dwgc objects stored in the tags of
 * the ticked nodes collect in the public DwgcList, which the caller reads after OK. DwgcList is
 * not created here, so it must be assigned before any check event or button click. Ticking a node
 * adds its tag, unticking removes it. The auto-select button first unticks everything, then adds
 * the projects whose tags appear in the current sheet's uid list. OK refuses to close while the
 * list is empty.
 */
using RaldaZa.QD2013.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// 业绩备案工程选择窗口
    /// </summary>
    public partial class SelectDwgcForm : Form
    {
        private IDocumentWorkspace _app;

        /// <summary>
        /// 单项工程列表
        /// </summary>
        public List<Dwgc> DwgcList;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private TreeView treeViewDwgc;
        private Button YesButton;
        private Button ButtonGetSelected;

        /// <summary>
        /// 自动勾选
        /// </summary>
        private void ButtonGetSelected_Click(object sender, EventArgs e)
        {
            // Unticking each ticked child fires AfterCheck, which removes that Dwgc. The Clear
            // below then empties whatever is left.
            foreach (TreeNode node in this.treeViewDwgc.Nodes[0].Nodes)
            {
                if (node.Checked)
                {
                    node.Checked = false;
                }
            }
            this.DwgcList.Clear();
            // Matching compares each tag's ToString() text with the sheet's uid list, and only the
            // first root's children are searched.
            List<string> dwgcUidLst = RowBizHelper.GetCurSheetRowBiz().SheetBizImpl.GetDwgcUidLst();
            foreach (TreeNode node in this.treeViewDwgc.Nodes[0].Nodes)
            {
                // Matched projects go straight into DwgcList; their nodes' check boxes are not
                // changed.
                if (dwgcUidLst.Contains(node.Tag.ToString()))
                {
                    RaldaZa.QD2013.Model.Dwgc tag = (RaldaZa.QD2013.Model.Dwgc) node.Tag;
                    // FxgcName is refreshed from the object looked up by GCBH before the project
                    // is added.
                    tag.FxgcName = Dwgc.GetDwgcObj(tag.GCBH).dwgcname;
                    this.DwgcList.Add(tag);
                }
            }
        }

        /// <summary>
        /// 创建新的业绩备案工程选择窗口
        /// </summary>
        public SelectDwgcForm()
        {
            this.InitializeComponent();
            Icon icon = MainPlatForm.Form_main_sys.Icon;
            this.Icon = icon;
        }

        /// <summary>
        /// 工程树选中事件
        /// </summary>
        private void treeViewDwgc_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            // A ticked node's Tag is cast directly to Dwgc, while the unticked branch checks the
            // type first.
            if (node.Checked)
            {
                // Checking adds the tag only when it is not already in the list.
                RaldaZa.QD2013.Model.Dwgc tag = (RaldaZa.QD2013.Model.Dwgc) node.Tag;
                tag.FxgcName = Dwgc.GetDwgcObj(tag.GCBH).dwgcname;
                if (!this.DwgcList.Contains(tag))
                {
                    this.DwgcList.Add(tag);
                }
            }
            else if (node.Tag is RaldaZa.QD2013.Model.Dwgc)
            {
                // List.Remove drops the first equal entry and does nothing if the project is
                // absent.
                this.RemoveDwgc((RaldaZa.QD2013.Model.Dwgc) node.Tag);
            }
        }

        /// <summary>
        ///  确定按钮
        /// </summary>
        private void YesButton_Click(object sender, EventArgs e)
        {
            // With an empty list a message is shown and the form stays open.
            if (this.DwgcList.Count == 0)
            {
                MessageBoxEx.Show("请至少勾选一个单位工程！", base.Text);
            }
            else
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        /// <summary>
        /// Takes the unit project off the selected ones.
        /// </summary>
        private void RemoveDwgc(RaldaZa.QD2013.Model.Dwgc dwgc)
        {
            this.DwgcList.Remove(dwgc);
        }

        /// <summary>
        /// Makes the window's controls: the prompt, the tree of unit projects with check boxes,
        /// the auto-select and OK buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new Label();
            this.treeViewDwgc = new TreeView();
            this.ButtonGetSelected = new Button();
            this.YesButton = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 9);
            this.label1.Size = new Size(300, 20);
            this.label1.Name = "label1";
            this.label1.Text = "请勾选要备案的单位工程：";
            this.treeViewDwgc.CheckBoxes = true;
            this.treeViewDwgc.Location = new Point(12, 32);
            this.treeViewDwgc.Size = new Size(360, 300);
            this.treeViewDwgc.Name = "treeViewDwgc";
            this.treeViewDwgc.AfterCheck += new TreeViewEventHandler(this.treeViewDwgc_AfterCheck);
            this.ButtonGetSelected.Location = new Point(184, 342);
            this.ButtonGetSelected.Size = new Size(90, 26);
            this.ButtonGetSelected.Name = "ButtonGetSelected";
            this.ButtonGetSelected.Text = "自动勾选";
            this.ButtonGetSelected.Click += new EventHandler(this.ButtonGetSelected_Click);
            this.YesButton.Location = new Point(282, 342);
            this.YesButton.Size = new Size(90, 26);
            this.YesButton.Name = "YesButton";
            this.YesButton.Text = "确定";
            this.YesButton.Click += new EventHandler(this.YesButton_Click);
            this.ClientSize = new Size(384, 380);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeViewDwgc);
            this.Controls.Add(this.ButtonGetSelected);
            this.Controls.Add(this.YesButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "SelectDwgcForm";
            this.Text = "业绩备案工程选择";
            this.ResumeLayout(false);
        }
    }
}
