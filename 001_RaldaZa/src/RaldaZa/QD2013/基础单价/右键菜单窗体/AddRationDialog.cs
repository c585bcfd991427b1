/*
 * The constructor fills the list once from workspace.ActiveCatalog. OK stores the selected entry's
 * item and closes with DialogResult.OK, while Cancel closes through the button's own DialogResult.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.基础单价.右键菜单窗体
{
    /// <summary>
    /// 选择子目: lists the rations of the project's active unit (one per code); OK takes the chosen one as
    /// SelectedItem.
    /// </summary>
    public class AddRationDialog : Form
    {
        private ListBox lstRations;
        private Button btnOK;
        private Button btnCancel;

        public AddRationDialog(IDocumentWorkspace workspace)
        {
            this.InitializeComponent();
            // A null workspace or a null catalog leaves the list empty, so OK can only show the
            // prompt.
            var catalog = workspace == null ? null : workspace.ActiveCatalog;
            if (catalog != null)
            {
                // Only items with a parent are listed, and among items sharing a BH the first in
                // catalog order is kept, so two items coded A1 give one entry.
                foreach (var de in catalog.GetXmItems(XmListType.All, true).Where(x => x.ParentXm != null)
                    .GroupBy(x => x.BH).Select(g => g.First()))
                {
                    this.lstRations.Items.Add(new RationChoice(de));
                }
            }
        }

        /// <summary> The ration chosen with OK </summary>
        public XmItem SelectedItem { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var choice = this.lstRations.SelectedItem as RationChoice;
            if (choice == null)
            {
                MessageBox.Show("请选择子目!");
                return;
            }
            // SelectedItem is set only here, so a cancelled dialog leaves it null.
            this.SelectedItem = choice.Item;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lstRations = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lstRations.Location = new System.Drawing.Point(12, 12);
            this.lstRations.Name = "lstRations";
            this.lstRations.Size = new System.Drawing.Size(360, 220);
            this.lstRations.TabIndex = 0;
            this.btnOK.Location = new System.Drawing.Point(216, 240);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 275);
            this.Controls.Add(this.lstRations);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "AddRationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择子目";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Wraps an XmItem for the list box, which shows ToString, so BH "A1" and MC "Base" appear
        /// as "A1 Base".
        /// </summary>
        private class RationChoice
        {
            public RationChoice(XmItem item)
            {
                this.Item = item;
            }

            public XmItem Item { get; private set; }

            public override string ToString()
            {
                return this.Item.BH + " " + this.Item.MC;
            }
        }
    }
}
