/*
 * Dialog that lists every feature of every project item in the active document as a check box
 * entry and, on OK, collects the checked ones. The constructor fills the list once from the
 * workspace. btnOK_Click builds SelectedTzItems and SelectedText before closing with OK. Cancel
 * leaves both null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 批量追加的对话框：列出当前工程各清单项目的工作特征（汇总特征），用户勾选要追加的特征，确定后
    /// SelectedTzItems 为勾选的特征，SelectedText 为其文字（以 "、" 连接）
    /// </summary>
    public class UserWorkFeaturesAppend : Form
    {
        private CheckedListBox lstFeatures;
        private Button btnOK;
        private Button btnCancel;

        public UserWorkFeaturesAppend()
        {
            InitializeComponent();
            // With no workspace or document, the list stays empty instead of failing.
            IDocumentWorkspace workspace = Global.AppWorkspace == null ? null : Global.AppWorkspace.GetActiveDocumentWorkspace();
            if (workspace != null && workspace.Document != null)
            {
                foreach (XmItem xm in workspace.Document.GetXmItems(true, true))
                {
                    if (xm.XmTz == null || xm.XmTz.XmTzItems == null)
                        continue;
                    foreach (XmTzItem tz in xm.XmTz.XmTzItems)
                        lstFeatures.Items.Add(new FeatureEntry(tz));
                }
            }
        }

        private void InitializeComponent()
        {
            this.lstFeatures = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lstFeatures.Name = "lstFeatures";
            this.lstFeatures.CheckOnClick = true;
            this.lstFeatures.SetBounds(12, 12, 360, 260);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.SetBounds(216, 282, 75, 25);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.SetBounds(297, 282, 75, 25);
            this.ClientSize = new System.Drawing.Size(384, 318);
            this.Controls.Add(this.lstFeatures);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserWorkFeaturesAppend";
            this.Text = "批量追加";
            this.ResumeLayout(false);
        }

        /// <summary> 勾选的特征的文字，以 "、" 连接 </summary>
        public string SelectedText { get; private set; }

        /// <summary> 勾选的特征 </summary>
        public List<XmTzItem> SelectedTzItems { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.SelectedTzItems = this.lstFeatures.CheckedItems.Cast<FeatureEntry>().Select(p => p.Item).ToList();
            // Joins Text, not the MC：Text shown in the list; e.g. checked texts "a" and "b" give
            // "a、b".
            this.SelectedText = string.Join("、", this.SelectedTzItems.Select(p => p.Text));
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Wraps an item so the list box shows MC：Text while the item itself stays retrievable.
        /// </summary>
        private class FeatureEntry
        {
            public FeatureEntry(XmTzItem item)
            {
                Item = item;
            }

            public XmTzItem Item { get; private set; }

            public override string ToString()
            {
                return Item.MC + "：" + Item.Text;
            }
        }
    }
}
