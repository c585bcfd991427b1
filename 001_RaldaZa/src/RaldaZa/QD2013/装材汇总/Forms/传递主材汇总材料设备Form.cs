/*
 * Shows the active unit's bill items as a ticked list and writes the ticks back to each item's
 * HZSBZC when OK is pressed. OnLoad fills _items and the list box in the same order, and
 * btnOk_Click relies on that order to pair each tick with its item by index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总.Forms
{
    /// <summary>
    /// 传递主材管材: the active unit's items with a tick each; on OK the ticked items are marked to pass their
    /// main materials and equipment on (HZSBZC "1") and the others are not (HZSBZC ""). Workspace must be set
    /// before the window is shown.
    /// </summary>
    public class 传递主材汇总材料设备Form : Form
    {
        private CheckedListBox lstItems;
        private Button btnOk;
        private Button btnCancel;
        /// <summary>
        /// Holds the same items as lstItems at the same indices, which btnOk_Click depends on.
        /// </summary>
        private readonly List<XmItem> _items = new List<XmItem>();

        public 传递主材汇总材料设备Form()
        {
            InitializeComponent();
        }

        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// The items listed, in the order shown.
        /// </summary>
        public CheckedListBox Items
        {
            // Exposes the control itself; callers must not add or remove entries, or the index
            // pairing with _items breaks.
            get { return this.lstItems; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Both lists are cleared on every load, so showing the form again does not duplicate
            // entries.
            this.lstItems.Items.Clear();
            _items.Clear();
            // With no workspace both lists stay empty and OK writes nothing.
            if (Workspace == null)
                return;
            foreach (XmItem xm in Workspace.DocumentModel.XmList)
            {
                _items.Add(xm);
                // Only the exact value "1" starts ticked; null or any other text starts unticked.
                this.lstItems.Items.Add(xm.BH + " " + xm.MC, xm.HZSBZC == "1");
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _items.Count; i++)
                _items[i].HZSBZC = this.lstItems.GetItemChecked(i) ? "1" : "";
            // Setting DialogResult closes a modal form; Cancel leaves every item untouched.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// CheckOnClick lets a single click toggle a tick instead of needing a second click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstItems = new CheckedListBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lstItems.Name = "lstItems";
            this.lstItems.CheckOnClick = true;
            this.lstItems.Location = new System.Drawing.Point(12, 12);
            this.lstItems.Size = new System.Drawing.Size(360, 260);
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "确定";
            this.btnOk.Location = new System.Drawing.Point(216, 282);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(297, 282);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(384, 317);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "传递主材汇总材料设备Form";
            this.Text = "传递主材管材";
            this.ResumeLayout(false);
        }
    }
}
