/*
 * Edits one material item in a modal dialog. The constructor copies the item's five values into
 * text boxes, and OK copies them back before closing. The layout is built in code, where AddRow
 * adds caption and box pairs to a two-column table in call order.
 */
using DevExpress.XtraEditors;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// 补充装材管理: shows the picked material's code, name, unit, specification and price; 确定
    /// writes what the user changed back into it. Without a picked material nothing is written.
    /// </summary>
    internal class BcZcSetup : XtraDialog
    {
        /// <summary>
        /// The item is edited in place: OK writes into this same object, so the caller sees the
        /// changes through its own reference.
        /// </summary>
        private readonly DlZjMaterialNavigationFrm.ZcItem _item;
        private TableLayoutPanel table;
        private TextBox txtBH;
        private TextBox txtMC;
        private TextBox txtDW;
        private TextBox txtGG;
        private TextBox txtDZ;
        private Button btnOk;
        private Button btnCancel;

        public BcZcSetup(DlZjMaterialNavigationFrm.ZcItem item)
        {
            InitializeComponent();
            this._item = item;
            if (item != null)
            {
                this.txtBH.Text = item.BH;
                this.txtMC.Text = item.MC;
                this.txtDW.Text = item.DW;
                this.txtGG.Text = item.GG;
                // The price is written with the invariant culture so that it parses back under the
                // same culture; 12.5 shows as "12.5" whatever the system locale is.
                this.txtDZ.Text = item.DZ.ToString(CultureInfo.InvariantCulture);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this._item != null)
            {
                this._item.BH = this.txtBH.Text;
                this._item.MC = this.txtMC.Text;
                this._item.DW = this.txtDW.Text;
                this._item.GG = this.txtGG.Text;
                double price;
                // If the text is "12,5" or "abc", the parse fails and DZ keeps its old value,
                // while the other four fields are still written.
                if (double.TryParse(this.txtDZ.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out price))
                {
                    this._item.DZ = price;
                }
            }
            // This runs even with no item or a bad price, so OK always closes the dialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each call adds a label and then a box. With two columns the table fills row by row, so
        /// the caption lands in column 0 and the box in column 1.
        /// </summary>
        private TextBox AddRow(string caption, string name)
        {
            var box = new TextBox { Name = name, Dock = DockStyle.Fill };
            this.table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            this.table.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.table = new TableLayoutPanel();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.table.ColumnCount = 2;
            this.table.Dock = DockStyle.Top;
            this.table.Height = 150;
            this.table.Name = "table";
            this.txtBH = AddRow("编码", "txtBH");
            this.txtMC = AddRow("名称", "txtMC");
            this.txtDW = AddRow("单位", "txtDW");
            this.txtGG = AddRow("规格", "txtGG");
            this.txtDZ = AddRow("单价", "txtDZ");
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "确定";
            this.btnOk.Location = new System.Drawing.Point(110, 160);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(200, 160);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 195);
            this.Controls.Add(this.table);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "BcZcSetup";
            this.Text = "补充装材管理";
            this.ResumeLayout(false);
        }
    }
}
