// Stands in for the DevExpress library (DevExpress.XtraVerticalGrid and .Rows): the called members only, written
// from the program's callers. A vertical grid shows one record as rows of caption and value; the property grid
// is the WinForms PropertyGrid.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>Shows the properties of the selected object.</summary>
    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A grid whose rows are the fields of one record: a caption column and a value column.</summary>
    public class VGridControl : UserControl, ISupportInitialize
    {
        private readonly DataGridView grid;
        private object dataSource;

        public VGridControl()
        {
            grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            grid.Columns.Add("Caption", string.Empty);
            grid.Columns.Add("Value", string.Empty);
            grid.Columns[0].ReadOnly = true;
            grid.CellValueChanged += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex == 1) PushValue(e.RowIndex); };
            Controls.Add(grid);
            Rows = new VGridRows(this);
        }

        public VGridRows Rows { get; private set; }

        /// <summary>The record shown; a list shows its first item.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshGrid(); }
        }

        private object Record
        {
            get
            {
                if (dataSource is System.Collections.IList list) return list.Count > 0 ? list[0] : null;
                return dataSource;
            }
        }

        /// <summary>Fills the caption and value cells from the rows and the record.</summary>
        public void RefreshGrid()
        {
            grid.Rows.Clear();
            object record = Record;
            foreach (var row in Rows.Where(r => r.Visible))
            {
                object value = null;
                if (row is EditorRow editor && record != null && !string.IsNullOrEmpty(editor.Properties.FieldName))
                    value = TypeDescriptor.GetProperties(record).Find(editor.Properties.FieldName, true)?.GetValue(record);
                else if (row is EditorRow unbound) value = unbound.Properties.Value;
                int index = grid.Rows.Add(row.Properties.Caption, value);
                grid.Rows[index].Tag = row;
                grid.Rows[index].ReadOnly = row is CategoryRow || row.Properties.ReadOnly;
            }
        }

        private void PushValue(int index)
        {
            if (!(grid.Rows[index].Tag is EditorRow row)) return;
            object value = grid.Rows[index].Cells[1].Value;
            row.Properties.Value = value;
            object record = Record;
            var property = record == null || string.IsNullOrEmpty(row.Properties.FieldName) ? null : TypeDescriptor.GetProperties(record).Find(row.Properties.FieldName, true);
            if (property != null && !property.IsReadOnly)
            {
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(record, value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
            }
        }

        public void BeginInit() { }
        public void EndInit() { RefreshGrid(); }
    }

    /// <summary>The rows of a vertical grid.</summary>
    public class VGridRows : Collection<BaseRow>
    {
        private readonly VGridControl grid;
        internal VGridRows(VGridControl grid) { this.grid = grid; }
        public void AddRange(BaseRow[] rows) { foreach (var row in rows) Add(row); }
        protected override void InsertItem(int index, BaseRow item) { base.InsertItem(index, item); grid.RefreshGrid(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); grid.RefreshGrid(); }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public object Value { get; set; }
        public bool ReadOnly { get; set; }
    }

    /// <summary>A row of a vertical grid.</summary>
    public abstract class BaseRow : Component
    {
        public RowProperties Properties { get; } = new RowProperties();
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public int Height { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>A row that shows and edits one field.</summary>
    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName) { Properties.FieldName = fieldName; Properties.Caption = fieldName; }
    }

    /// <summary>A caption row that heads a group of rows.</summary>
    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; }
    }
}
