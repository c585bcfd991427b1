using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.DataCenter;

namespace RaldaZa.QD2013.费用编辑.Forms.其他费
{
    /// <summary>
    /// A detail tab of AddDefaultFeeFrm: a vertical grid whose rows are the fields (项目名称, 序号,
    /// 工程内容, 选择) and whose columns after the caption column are the template rows.
    /// </summary>
    public class P_DetailGroupControl : UserControl
    {
        public P_VGridControl vgridControl;

        public P_DetailGroupControl()
        {
            DataBindHelper = new QtxmXxDataBindHelper();
            vgridControl = new P_VGridControl { Name = "vgridControl", Dock = DockStyle.Fill };
            Controls.Add(vgridControl);
        }

        public string BL { get; set; }

        public QtxmXxDataBindHelper DataBindHelper { get; private set; }

        /// <summary>
        /// Shows the rows, one column each.
        /// </summary>
        public void BindData(List<QtxmXxFyTable> data, string bl)
        {
            BL = bl;
            DataBindHelper.DataBindList = data ?? new List<QtxmXxFyTable>();
            vgridControl.Bind(DataBindHelper.DataBindList);
        }
    }

    /// <summary>
    /// The vertical grid of P_DetailGroupControl: Cells[row, column], column 0 holding the captions
    /// (RowHeaders).
    /// </summary>
    public class P_VGridControl : TableLayoutPanel
    {
        private static readonly string[] Captions = { "项目名称", "序号", "工程内容", "选择" };
        private P_VGridCell[,] _cells = new P_VGridCell[0, 0];

        public P_VGridCell[,] Cells { get { return _cells; } }

        public P_VGridCell[] RowHeaders
        {
            get
            {
                var headers = new P_VGridCell[_cells.GetLength(0)];
                for (int r = 0; r < headers.Length; r++)
                    headers[r] = _cells[r, 0];
                return headers;
            }
        }

        public void Bind(List<QtxmXxFyTable> rows)
        {
            Controls.Clear();
            RowCount = Captions.Length;
            ColumnCount = rows.Count + 1;
            _cells = new P_VGridCell[Captions.Length, rows.Count + 1];
            for (int r = 0; r < Captions.Length; r++)
            {
                _cells[r, 0] = Put(new Label { Text = Captions[r], AutoSize = true }, 0, r);
                for (int c = 0; c < rows.Count; c++)
                {
                    QtxmXxFyTable row = rows[c];
                    Control cell;
                    if (r == 0) cell = new Label { Text = row.XMMC, AutoSize = true };
                    else if (r == 1) cell = new Label { Text = row.XH, AutoSize = true };
                    else if (r == 2) cell = new Label { Text = row.Gcnr, AutoSize = true };
                    else
                    {
                        var box = new CheckBox { Checked = row.SELECTED, Name = "SELECTED" + c };
                        box.CheckedChanged += (s, e) => row.SELECTED = ((CheckBox)s).Checked;
                        cell = box;
                    }
                    _cells[r, c + 1] = Put(cell, c + 1, r);
                }
            }
        }

        private P_VGridCell Put(Control control, int column, int row)
        {
            Controls.Add(control, column, row);
            return new P_VGridCell(control);
        }
    }

    /// <summary>
    /// One cell of P_VGridControl.
    /// </summary>
    public class P_VGridCell
    {
        public P_VGridCell(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }

        public bool Visible
        {
            get { return Control.Visible; }
            set { Control.Visible = value; }
        }

        /// <summary>How the cell merges with the one below it; null for none.</summary>
        public object RowMergeView { get; set; }
    }
}
