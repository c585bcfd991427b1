/*
 * Shows a dialog listing every key in DocumentCheck.Items, each pre-ticked when it is already in
 * DocumentCheck.CheckItems. OK replaces that shared list with the ticked keys in list order, and
 * Cancel leaves it unchanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Check;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// 检查项目: the user ticks the check items 工程.一键检查 runs; OK keeps the choice for the check.
    /// </summary>
    public class CheckItemsForm : Form
    {
        private readonly Document _document;
        private CheckedListBox clbItems;
        private Button btnOK;
        private Button btnCancel;

        public CheckItemsForm(Document document)
        {
            this._document = document;
            InitializeComponent();
            foreach (var item in DocumentCheck.Items)
            {
                // Ticking follows the shared list as it is when the form is built.
                this.clbItems.Items.Add(item.Key, DocumentCheck.CheckItems.Contains(item.Key));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The whole shared list is replaced, so an item unticked here is dropped for every
            // later check.
            DocumentCheck.CheckItems = this.clbItems.CheckedItems.Cast<string>().ToList();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.clbItems = new CheckedListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.clbItems.Name = "clbItems";
            this.clbItems.CheckOnClick = true;
            this.clbItems.Location = new System.Drawing.Point(12, 12);
            this.clbItems.Size = new System.Drawing.Size(260, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "检查";
            this.btnOK.Location = new System.Drawing.Point(116, 172);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(197, 172);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 207);
            this.Controls.Add(this.clbItems);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "CheckItemsForm";
            this.Text = "检查项目";
            this.ResumeLayout(false);
        }
    }
}
