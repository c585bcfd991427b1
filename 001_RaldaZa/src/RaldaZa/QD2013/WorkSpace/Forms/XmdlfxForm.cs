/*
 * A read-only grid that is filled once, when the form loads, with one row per bill item of the
 * workspace's active catalog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 临界控制线分析表: the bill items of the workspace's active catalog with their quantity, price and total.
    /// </summary>
    public class XmdlfxForm : Form
    {
        private DataGridView dgvItems;

        public XmdlfxForm()
        {
            this.dgvItems = new DataGridView();
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.ReadOnly = true;
            this.dgvItems.Dock = DockStyle.Fill;
            this.dgvItems.Name = "dgvItems";
            // Each text serves as both the column name and the header. The order here must match
            // the order of the values passed to Rows.Add.
            foreach (string column in new[] { "编码", "名称", "单位", "数量", "单价", "合价" })
                this.dgvItems.Columns.Add(column, column);
            this.Controls.Add(this.dgvItems);
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Name = "XmdlfxForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "临界控制线分析表";
            this.Load += this.XmdlfxForm_Load;
        }

        /// <summary>
        /// Must be set before the form is shown, because the grid is filled in Load.
        /// </summary>
        public IDocumentWorkspace WorkSpace { get; set; }

        private void XmdlfxForm_Load(object sender, EventArgs e)
        {
            GcCatalog catalog = this.WorkSpace == null ? null : this.WorkSpace.ActiveCatalog;
            if (catalog == null)
                return;
            // A missing workspace or catalog leaves the grid empty. Cast throws if any entry in
            // XmItems is not an XmItem.
            foreach (XmItem item in catalog.XmItems.Cast<XmItem>())
                this.dgvItems.Rows.Add(item.BH, item.MC, item.DW, item.SL, item.DJ, item.HJ);
        }
    }
}
