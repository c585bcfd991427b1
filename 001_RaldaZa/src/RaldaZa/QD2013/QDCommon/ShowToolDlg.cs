using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// The price dialog of an information-price query (信息价, 预制构件信息价): the query's price rows
    /// (编号, 名称, 规格, 单位, sampprice, period) are listed; OK hands back the rows chosen
    /// (GetQueryResult).
    /// </summary>
    public class ShowToolDlg : Form
    {
        private readonly ListBox lstRows;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        public ShowToolDlg(string toolItem, bool multiSelect = false)
        {
            ToolItem = toolItem;
            Table = new DataTable(toolItem);
            foreach (string column in new[] { "编号", "名称", "规格", "单位", "sampprice", "period" })
                Table.Columns.Add(column);
            Text = toolItem;
            lstRows = new ListBox { Dock = DockStyle.Fill, Name = "lstRows", SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One };
            lstRows.Format += (sender, e) =>
            {
                var row = e.ListItem as DataRow;
                if (row != null)
                    e.Value = string.Format("{0} {1} {2} {3} {4}", row["编号"], row["名称"], row["规格"], row["单位"], row["sampprice"]);
            };
            btnOK = new Button { Name = "btnOK", Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnCancel);
            Controls.Add(lstRows);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Shown += (sender, e) => RefreshRows();
        }

        /// <summary>
        /// The query the dialog shows (e.g. 预制构件信息价).
        /// </summary>
        public string ToolItem { get; private set; }

        /// <summary>
        /// The query's price rows; the program ships no price library, so the query starts empty.
        /// </summary>
        public DataTable Table { get; private set; }

        /// <summary>
        /// Lists the query's rows again.
        /// </summary>
        public void RefreshRows()
        {
            lstRows.Items.Clear();
            foreach (DataRow row in Table.Rows)
                lstRows.Items.Add(row);
        }

        /// <summary>
        /// The rows chosen, in the query's order.
        /// </summary>
        public DataTable GetQueryResult()
        {
            DataTable result = Table.Clone();
            foreach (DataRow row in lstRows.SelectedItems.Cast<DataRow>())
                result.ImportRow(row);
            return result;
        }
    }
}
