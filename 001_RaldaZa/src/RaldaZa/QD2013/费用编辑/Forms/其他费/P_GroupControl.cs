using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013.DataCenter;

namespace RaldaZa.QD2013.费用编辑.Forms.其他费
{
    /// <summary>
    /// A group's tab of AddDefaultFeeFrm: one grid row per template row, with 选择 (SELECTED) and
    /// 选定项目 (SELECTED_VALUE, the code of the row chosen for it) to fill in.
    /// </summary>
    public class P_GroupControl : UserControl
    {
        private List<QtxmXxFyTable> _data = new List<QtxmXxFyTable>();
        public DataGridView gridControl;

        public P_GroupControl()
        {
            DataBindHelper = new QtxmXxDataBindHelper();
            gridControl = new DataGridView
            {
                Name = "gridControl",
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false
            };
            gridControl.Columns.Add(new DataGridViewCheckBoxColumn { Name = "SELECTED", HeaderText = "选择", DataPropertyName = "SELECTED" });
            gridControl.Columns.Add(new DataGridViewTextBoxColumn { Name = "XH", HeaderText = "序号", DataPropertyName = "XH", ReadOnly = true });
            gridControl.Columns.Add(new DataGridViewTextBoxColumn { Name = "XMMC", HeaderText = "项目名称", DataPropertyName = "XMMC", ReadOnly = true });
            gridControl.Columns.Add(new DataGridViewTextBoxColumn { Name = "QTXMXHJZ_1_CODE", HeaderText = "项目代码", DataPropertyName = "QTXMXHJZ_1_CODE", ReadOnly = true });
            gridControl.Columns.Add(new DataGridViewTextBoxColumn { Name = "SELECTED_VALUE", HeaderText = "选定项目", DataPropertyName = "SELECTED_VALUE" });
            Controls.Add(gridControl);
        }

        /// <summary>费率号 of the template.</summary>
        public string BL { get; set; }

        public QtxmXxDataBindHelper DataBindHelper { get; private set; }

        /// <summary>
        /// The rows of the group; setting it shows them in the grid.
        /// </summary>
        public List<QtxmXxFyTable> Data
        {
            get { return _data; }
            set
            {
                _data = value ?? new List<QtxmXxFyTable>();
                DataBindHelper.DataBindList = _data;
                gridControl.DataSource = new System.ComponentModel.BindingList<QtxmXxFyTable>(_data);
            }
        }
    }
}
