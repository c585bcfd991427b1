/*
 * A dialog that lists the auto-conversion elements by code, name and the repair's inspect type. 补录
 * hands every element to AutoHsHelper.DoHsRepair and closes with OK, while 关闭 closes with Cancel.
 * Controls are built in the constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare
{
    /// <summary>
    /// 补录: the elements of the automatic conversion (their ration and the repair found), and 补录 to repair them
    /// (AutoHsHelper.DoHsRepair).
    /// </summary>
    public class NewHsControl : Form
    {
        private readonly List<AutoHsElement> _autoHsElements;
        private readonly ListBox lstElements;

        public NewHsControl(List<AutoHsElement> autoHsElements)
        {
            // A null list is treated as empty, so the dialog shows nothing and 补录 passes an empty
            // list.
            this._autoHsElements = autoHsElements ?? new List<AutoHsElement>();
            this.lstElements = new ListBox { Name = "lstElements", Dock = DockStyle.Fill };
            // Missing parts are left out: a null element with a repair of type X shows as "  X".
            foreach (AutoHsElement element in this._autoHsElements)
                this.lstElements.Items.Add((element.Element == null ? "" : element.Element.BH + " " + element.Element.MC)
                    + (element.AutoHsRepair == null ? "" : "  " + element.AutoHsRepair.InspectType));
            // Right-to-left flow puts 关闭, added first, at the right and 补录 to its left.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btnClose = new Button { Name = "btnClose", Text = "关闭", DialogResult = DialogResult.Cancel };
            var btnRepair = new Button { Name = "btnRepair", Text = "补录" };
            btnRepair.Click += (sender, e) =>
            {
                // ToList passes a copy of all elements, not only a selection, so DoHsRepair cannot
                // change this form's list.
                AutoHsHelper.DoHsRepair(this._autoHsElements.ToList());
                this.DialogResult = DialogResult.OK;
            };
            panel.Controls.Add(btnClose);
            panel.Controls.Add(btnRepair);
            this.Controls.Add(this.lstElements);
            this.Controls.Add(panel);
            this.CancelButton = btnClose;
            this.ClientSize = new Size(420, 320);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "补录";
        }
    }
}
