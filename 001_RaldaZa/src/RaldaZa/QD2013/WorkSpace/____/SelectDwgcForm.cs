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
            // Rebuilds the list from scratch, so earlier manual ticks are dropped before the
            // auto-selection.
            this.DwgcList.Clear();
            List<string> dwgcUidLst = RowBizHelper.GetCurSheetRowBiz().SheetBizImpl.GetDwgcUidLst();
            foreach (TreeNode node in this.treeViewDwgc.Nodes[0].Nodes)
            {
                // The node tag is compared by its string form against the sheet's unit project
                // ids, then cast to Dwgc.
                if (dwgcUidLst.Contains(node.Tag.ToString()))
                {
                    RaldaZa.QD2013.Model.Dwgc tag = (RaldaZa.QD2013.Model.Dwgc) node.Tag;
                    // The sub-project name is looked up by project code each time a project is
                    // added.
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
            if (node.Checked)
            {
                // Checking adds the tag again on every check, so re-checking a node can add a
                // duplicate entry.
                RaldaZa.QD2013.Model.Dwgc tag = (RaldaZa.QD2013.Model.Dwgc) node.Tag;
                tag.FxgcName = Dwgc.GetDwgcObj(tag.GCBH).dwgcname;
                this.DwgcList.Add(tag);
            }
            else if (node.Tag is RaldaZa.QD2013.Model.Dwgc)
            {
                this.RemoveDwgc((RaldaZa.QD2013.Model.Dwgc) node.Tag);
            }
        }

        /// <summary>
        ///  确定按钮
        /// </summary>
        private void YesButton_Click(object sender, EventArgs e)
        {
            // At least one unit project must be selected before the dialog can return OK.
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
    }
}
