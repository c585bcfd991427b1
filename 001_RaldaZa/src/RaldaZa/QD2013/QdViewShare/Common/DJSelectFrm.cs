/*
 * A fixed dialog that lists the distinct code and price pairs among the HL items of a document's
 * XM items, and returns the chosen price in NewValue. The constructor fills the list. OK, Enter or
 * a double-click reads the selected row's Tag, while Cancel closes the dialog and leaves NewValue
 * at 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Common
{
    /// <summary>
    /// 选择单价: lists the unit prices of the project's materials (code, name, unit, price); the one
    /// chosen is NewValue.
    /// </summary>
    public class DJSelectFrm : Form
    {
        private ListView lvPrices;
        private Button btnOk;
        private Button btnCancel;

        public DJSelectFrm(List<string> paths, Document document, bool onlyPrices, Architype architype)
        {
            InitializeComponent();
            Paths = paths;
            // With a null document the list stays empty.
            if (document == null)
                return;
            // Null XM items are skipped. Items are grouped by BH and DJ and the first of each
            // group is kept, so one code at two prices shows two rows, but repeats at one price
            // show once.
            foreach (HLItem item in document.GetXmItems(true, true).Where(xm => xm != null).SelectMany(xm => xm.HLItems)
                .GroupBy(hl => new { hl.BH, hl.DJ }).Select(g => g.First()))
            {
                // The Tag keeps the price as a value, so OK never parses the displayed text.
                var row = new ListViewItem(new[] { item.BH, item.MC, item.DW, item.DJ.ToString() }) { Tag = item.DJ };
                lvPrices.Items.Add(row);
            }
        }

        /// <summary>
        /// The price sources asked for (the project's own file first).
        /// </summary>
        public List<string> Paths { get; private set; }

        public double NewValue { get; private set; }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With no row selected the dialog stays open and NewValue is unchanged.
            if (lvPrices.SelectedItems.Count == 0)
                return;
            // The cast unboxes the Tag set in the constructor, so it holds only while DJ is a
            // double.
            NewValue = (double)lvPrices.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lvPrices = new ListView();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            lvPrices.Columns.Add("编码", 90);
            lvPrices.Columns.Add("名称", 150);
            lvPrices.Columns.Add("单位", 50);
            lvPrices.Columns.Add("单价", 70);
            lvPrices.FullRowSelect = true;
            lvPrices.HideSelection = false;
            lvPrices.MultiSelect = false;
            lvPrices.View = System.Windows.Forms.View.Details;
            lvPrices.Location = new Point(8, 8);
            lvPrices.Name = "lvPrices";
            lvPrices.Size = new Size(380, 220);
            lvPrices.DoubleClick += btnOk_Click;
            btnOk.Location = new Point(232, 236);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 25);
            btnOk.Text = "确定";
            btnOk.Click += btnOk_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(313, 236);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(396, 269);
            Controls.Add(lvPrices);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DJSelectFrm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "选择单价";
            ResumeLayout(false);
        }
    }
}
