/*
 * A dialog that adds a material catalog node. On 确定, a non-blank trimmed name is inserted under
 * ParentNodeId through MaterialNavigationManager. The optional FormRefreshMethod callback then
 * runs, and the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using RaldaZa.QD2013.DataProcess;

namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 新建目录节点的窗体：在 ParentNodeId 下加一个名为所填文字的材料目录，确定后调用 FormRefreshMethod
    /// </summary>
    public class EditProjectCatalogNodeFrm : Form
    {
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        public EditProjectCatalogNodeFrm()
        {
            // The name box is docked to the top and both buttons to the bottom of a 140-high
            // window.
            txtName = new TextBox { Name = "txtName", Dock = DockStyle.Top };
            btnOK = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(txtName);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            Height = 140;
            btnOK.Click += btnOK_Click;
        }

        public Action FormRefreshMethod { get; set; }

        public TabPageType DefaultTabPageType { get; set; }

        public string ParentNodeId { get; set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank name does nothing, and the dialog stays open.
            if (string.IsNullOrWhiteSpace(txtName.Text))
                return;
            var operate = new MaterialNavigationManager();
            int parentId;
            // An id that is not a number leaves parentId at 0.
            int.TryParse(ParentNodeId, out parentId);
            // The sort id is one past the current maximum, so the new node sorts after all
            // existing ones.
            operate.InsertMaterialCatalog(txtName.Text.Trim(), parentId, operate.GetMaxSortId() + 1);
            // The refresh runs before the dialog closes, so the caller sees the new node at once.
            if (FormRefreshMethod != null)
                FormRefreshMethod();
            DialogResult = DialogResult.OK;
        }
    }
}
