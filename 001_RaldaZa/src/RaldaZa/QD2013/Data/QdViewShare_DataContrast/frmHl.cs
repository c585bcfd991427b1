/*
 * A dialog that lists rate items in a check list box, filled from DataItems when the form loads.
 * The caller fills DataItems, shows the form, and on OK reads the checked items from
 * SelectedHlItems. Enter and Esc act through the OK and Cancel buttons.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Data.QdViewShare_DataContrast
{
    /// <summary>
    /// 选费率（含量）的窗体：DataItems 中的项列出，勾选的为 SelectedHlItems
    /// </summary>
    public class frmHl : Form
    {
        private CheckedListBox lstItems;
        private Button btnOK;
        private Button btnCancel;

        public frmHl()
        {
            lstItems = new CheckedListBox { Name = "lstItems", Dock = DockStyle.Fill, CheckOnClick = true };
            btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(lstItems);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = "费率";
            StartPosition = FormStartPosition.CenterParent;
            // Items are copied only once, at Load, so DataItems must be filled before the form is
            // shown. Each item shows as its ToString text, the name followed by the rate.
            Load += (sender, e) =>
            {
                foreach (RaldaZa.QD2013.DataContrast.HlItem item in DataItems)
                    lstItems.Items.Add(item);
            };
        }

        public List<RaldaZa.QD2013.DataContrast.HlItem> DataItems { get; } = new List<RaldaZa.QD2013.DataContrast.HlItem>();

        public List<RaldaZa.QD2013.DataContrast.HlItem> SelectedHlItems
        {
            get { return lstItems.CheckedItems.Cast<RaldaZa.QD2013.DataContrast.HlItem>().ToList(); }
        }
    }
}
