using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// The fee dialog of a grid project's line item (AutoHsForm opens it on a double click in a grid tender
    /// document): the item, the items of its project it lists and the fee item (FeeItem) its network kind takes.
    /// </summary>
    public class HLDialog : Form
    {
        private readonly ListBox lstItems;

        public HLDialog()
        {
            this.lstItems = new ListBox { Name = "lstItems", Dock = DockStyle.Fill };
            var btnClose = new Button { Name = "btnClose", Text = "关闭", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            this.Controls.Add(this.lstItems);
            this.Controls.Add(btnClose);
            this.CancelButton = btnClose;
            this.ClientSize = new Size(360, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "费用";
            this.Load += (sender, e) =>
            {
                foreach (XmItem item in this.Items)
                    this.lstItems.Items.Add(item.BH + " " + item.MC);
                if (this.XmItem != null)
                    this.Text = "费用 " + this.FeeItem + " " + this.XmItem.MC;
            };
        }

        public string FeeItem { get; set; }

        public List<XmItem> Items { get; } = new List<XmItem>();

        public IDocumentWorkspace WorkSpace { get; set; }

        public bool KeyFlag { get; set; }

        public XmItem XmItem { get; set; }

        public HLFSelector.DataStyleSupport DataStyleSupportForMx { get; set; }
    }

    /// <summary>
    /// The selector of a grid project's line items; DataStyleSupport tells which data a detail shows.
    /// </summary>
    public class HLFSelector
    {
        public enum DataStyleSupport
        {
            默认,
            电网
        }
    }

    /// <summary>
    /// A grid project's tender document (工程招标书); a project of this program is none.
    /// </summary>
    public class GczbsTDD
    {
    }
}
