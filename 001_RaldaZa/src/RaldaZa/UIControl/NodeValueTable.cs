/*
 * Builds a DataTable whose columns mirror a tree list's field names plus a Tag column, and exposes
 * its rows through NodeValueRows, which wraps the same table instance. Callers make a row with
 * NewRow, fill it by field name, then attach it with Add.
 */
using System.Data;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace RaldaZa.UIControl
{
    /// <summary>
    /// 一个节点的明细行表：列为树的各列的字段名，另有 Tag 列存放行的来源对象
    /// </summary>
    public class NodeValueTable
    {
        private readonly DataTable _table = new DataTable();

        public NodeValueTable(TreeList treeList)
        {
            // A null tree gives a table that has only the Tag column.
            if (treeList != null)
            {
                foreach (TreeListColumn column in treeList.Columns)
                {
                    // Columns with no field name are skipped, and a field name shared by several
                    // columns yields a single column; every column is typed object so any value
                    // fits.
                    if (!string.IsNullOrEmpty(column.FieldName) && !this._table.Columns.Contains(column.FieldName))
                        this._table.Columns.Add(column.FieldName, typeof(object));
                }
            }
            // If a tree column is already bound to a field named Tag, that column doubles as the
            // Tag column.
            if (!this._table.Columns.Contains("Tag"))
                this._table.Columns.Add("Tag", typeof(object));
            this.Rows = new NodeValueRows(this._table);
        }

        public DataColumnCollection Columns
        {
            get { return this._table.Columns; }
        }

        public NodeValueRows Rows { get; private set; }
    }

    /// <summary>
    /// 明细行表的各行
    /// </summary>
    public class NodeValueRows
    {
        private readonly DataTable _table;

        public NodeValueRows(DataTable table)
        {
            this._table = table;
        }

        public int Count
        {
            get { return this._table.Rows.Count; }
        }

        public DataRow this[int index]
        {
            get { return this._table.Rows[index]; }
        }

        public DataRow NewRow()
        {
            // The row has the table's schema but is not counted in Rows until Add is called.
            return this._table.NewRow();
        }

        public void Add(DataRow row)
        {
            this._table.Rows.Add(row);
        }

        public void Clear()
        {
            this._table.Rows.Clear();
        }
    }
}
