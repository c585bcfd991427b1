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
            : this(toolItem, multiSelect, new[] { "编号", "名称", "规格", "单位", "sampprice", "period" })
        {
        }

        /// <summary>
        /// The dialog of a numbered query: 47 the installation-material library (装材库: 编号, 名称,
        /// 规格型号, 单位, period, 单方数量, iiiii, 专业类).
        /// </summary>
        public ShowToolDlg(int toolId, bool multiSelect = false)
            : this(toolId == 47 ? "装材库" : toolId.ToString(), multiSelect,
                   new[] { "编号", "名称", "规格型号", "单位", "period", "单方数量", "iiiii", "专业类" })
        {
        }

        private ShowToolDlg(string toolItem, bool multiSelect, string[] columns)
        {
            ToolItem = toolItem;
            CurToolBoxItem = new ToolBoxItem();
            Table = new DataTable(toolItem);
            foreach (string column in columns)
                Table.Columns.Add(column);
            Text = toolItem;
            lstRows = new ListBox { Dock = DockStyle.Fill, Name = "lstRows", SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One };
            lstRows.Format += (sender, e) =>
            {
                var row = e.ListItem as DataRow;
                if (row != null)
                    e.Value = string.Join(" ", row.ItemArray.Take(5));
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
        /// The query's tool item: its parameters (e.g. kind, the kind of price asked for).
        /// </summary>
        public ToolBoxItem CurToolBoxItem { get; private set; }

        public class ToolBoxItem
        {
            private readonly System.Collections.Generic.Dictionary<string, object> _params = new System.Collections.Generic.Dictionary<string, object>();

            public System.Collections.Generic.Dictionary<string, object> Params
            {
                get { return _params; }
            }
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
