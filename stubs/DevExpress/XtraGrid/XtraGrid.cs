// Stands in for the DevExpress library (DevExpress.XtraGrid and its Views/Columns namespaces): the called
// members only, written from the program's callers. A GridControl shows its main view's rows in a WinForms
// DataGridView (virtual mode); the view holds the data source's rows, the columns, the focused row and the
// selection, reads and writes row values by field name and raises the events the program handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>The control that shows a grid view; its data source feeds the main view.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        private object dataSource;
        private BaseView mainView;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersVisible = false,
            };
            Controls.Add(Grid);
            ViewCollection = new BaseViewCollection();
        }

        /// <summary>The WinForms grid the rows are shown in.</summary>
        public DataGridView Grid { get; private set; }
        public BaseViewCollection ViewCollection { get; private set; }
        public BaseViewCollection Views { get { return ViewCollection; } }
        public BaseView DefaultView { get { return MainView; } }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value == null) return;
                if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                value.GridControl = this;
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshDataSource(); }
        }

        public string DataMember { get; set; }

        /// <summary>Reads the data source's rows again into the main view.</summary>
        public void RefreshDataSource()
        {
            mainView?.RefreshData();
        }

        /// <summary>The rows of the data source, as the views see them.</summary>
        internal IList GetRows()
        {
            object source = dataSource;
            if (source is IListSource listSource) source = listSource.GetList();
            if (source is DataSet set && !string.IsNullOrEmpty(DataMember)) source = set.Tables[DataMember].DefaultView;
            if (source is IList list) return list;
            if (source is IEnumerable items) return items.Cast<object>().ToList();
            return new object[0];
        }

        public void BeginInit() { }
        public void EndInit() { RefreshDataSource(); }
        public void BeginUpdate() { Grid.SuspendLayout(); }
        public void EndUpdate() { Grid.ResumeLayout(); }
    }

    /// <summary>The views a grid control holds.</summary>
    public class BaseViewCollection : List<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var view in views) if (!Contains(view)) Add(view); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        /// <summary>
        /// Only ReadOnly and AllowEdit are read in this stub; AllowFocus, AllowSort, AllowMove and
        /// AllowSize are held but change nothing. In DevExpress they control focusing, sorting,
        /// moving and resizing the column.
        /// </summary>
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
    }

    /// <summary>A column's filter, as a criteria text such as "[Field] = 'value'" or "[Field] Like 'a%'".</summary>
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo() { FilterString = string.Empty; }
        public ColumnFilterInfo(string filterString) { FilterString = filterString ?? string.Empty; }
        public string FilterString { get; private set; }
    }

    /// <summary>One column of a column view: a field of the rows, its caption, place and format.</summary>
    public class GridColumn : Component
    {
        private bool visible;
        private int visibleIndex = -1;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            DisplayFormat = new FormatInfo();
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 75;
        public OptionsColumn OptionsColumn { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
        public object Tag { get; set; }
        public ColumnView View { get; internal set; }

        private ColumnFilterInfo filterInfo = new ColumnFilterInfo();

        /// <summary>The column's filter; setting it shows only the rows that meet it.</summary>
        public ColumnFilterInfo FilterInfo
        {
            get { return filterInfo; }
            set { filterInfo = value ?? new ColumnFilterInfo(); View?.RefreshData(); }
        }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value && visibleIndex < 0) visibleIndex = View == null ? 0 : View.Columns.Count(c => c != this && c.Visible);
                if (!value) visibleIndex = -1;
                View?.LayoutChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; visible = value >= 0; View?.LayoutChanged(); }
        }

        public string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        public override string ToString() { return GetCaption(); }
    }

    /// <summary>The columns of a view.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        public GridColumn ColumnByName(string name) { return this.FirstOrDefault(c => c.Name == name); }

        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName, Caption = fieldName };
            Add(column);
            return column;
        }

        public GridColumn AddVisible(string fieldName, string caption = null)
        {
            var column = AddField(fieldName);
            column.Caption = caption ?? fieldName;
            column.Visible = true;
            return column;
        }

        public void AddRange(GridColumn[] columns) { foreach (var column in columns) Add(column); }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = view;
            base.InsertItem(index, item);
            view.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.LayoutChanged();
        }

        protected override void ClearItems()
        {
            foreach (var column in this) column.View = null;
            base.ClearItems();
            view.LayoutChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A view of the grid control's data.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;
        private readonly List<GridControl> attached = new List<GridControl>();

        public string Name { get; set; }
        public object Tag { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                gridControl = value;
                if (value == null) return;
                if (!attached.Contains(value)) { attached.Add(value); Attach(value); }
                RefreshData();
            }
        }

        internal virtual void Attach(GridControl control) { }
        public virtual void RefreshData() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }

    /// <summary>Checks a row against criteria text made of "[Field] = 'value'", "[Field] <> 'value'" and
    /// "[Field] Like 'pattern'" (% and _ as wildcards) terms joined by And.</summary>
    internal static class FilterCriteria
    {
        private static readonly System.Text.RegularExpressions.Regex Term = new System.Text.RegularExpressions.Regex(
            @"^\s*\[(?<field>[^\]]+)\]\s*(?<op>=|<>|(?i:like))\s*'(?<value>(?:[^']|'')*)'\s*$");

        /// <summary>
        /// DevExpress parses a full criteria language, with Or, Not, other comparisons, functions
        /// and typed values. This stub takes only =, &lt;&gt; and Like terms joined by And, and
        /// compares the field's value as text. It throws ArgumentException on any other term, so a
        /// filter that DevExpress accepts can throw here.
        /// </summary>
        public static bool Matches(string criteria, Func<string, object> valueOf)
        {
            foreach (string part in System.Text.RegularExpressions.Regex.Split(criteria, @"\s+(?i:and)\s+"))
            {
                var match = Term.Match(part);
                if (!match.Success) throw new ArgumentException("Unsupported filter criteria: " + part);
                string text = Convert.ToString(valueOf(match.Groups["field"].Value)) ?? string.Empty;
                string value = match.Groups["value"].Value.Replace("''", "'");
                string op = match.Groups["op"].Value.ToLowerInvariant();
                bool ok;
                if (op == "like")
                {
                    string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(value).Replace("%", ".*").Replace("_", ".") + "$";
                    ok = System.Text.RegularExpressions.Regex.IsMatch(text, pattern, System.Text.RegularExpressions.RegexOptions.Singleline);
                }
                else ok = (text == value) == (op == "=");
                if (!ok) return false;
            }
            return true;
        }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>A view made of columns over the rows of the data source.</summary>
    public class ColumnView : BaseView
    {
        public const int InvalidRowHandle = -2147483648;

        private IList rows = new object[0];
        private int focusedRowHandle = InvalidRowHandle;
        private readonly SortedSet<int> selected = new SortedSet<int>();
        private bool syncing;

        public ColumnView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; private set; }
        public GridColumn FocusedColumn { get; set; }

        private string activeFilterString = string.Empty;

        /// <summary>The view's filter as criteria text; rows that do not meet it are not shown.</summary>
        public string ActiveFilterString
        {
            get { return activeFilterString; }
            set { activeFilterString = value ?? string.Empty; RefreshData(); }
        }
        public bool Editable { get; set; } = true;
        public int RowCount { get { return rows.Count; } }

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event EventHandler SelectionChanged;

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                int handle = IsValidRowHandle(value) ? value : (rows.Count == 0 ? InvalidRowHandle : focusedRowHandle);
                if (handle == focusedRowHandle) return;
                int previous = focusedRowHandle;
                focusedRowHandle = handle;
                ShowFocus();
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
            }
        }

        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < rows.Count; }
        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? rows[rowHandle] : null; }
        public object GetFocusedRow() { return GetRow(focusedRowHandle); }

        public object GetRowCellValue(int rowHandle, string fieldName) { return ValueOf(GetRow(rowHandle), fieldName); }

        private static object ValueOf(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            var property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            return property?.GetValue(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetRowCellValue(rowHandle, column?.FieldName); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(focusedRowHandle, fieldName); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(focusedRowHandle, column); }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return column == null ? string.Empty : column.DisplayFormat.GetDisplayText(GetRowCellValue(rowHandle, column));
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, Columns[fieldName]); }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null) return;
            var property = TypeDescriptor.GetProperties(row).Find(fieldName, true);
            if (property == null || property.IsReadOnly) return;
            object converted = value;
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (value != null && !(value is DBNull) && !type.IsInstanceOfType(value)) converted = Convert.ChangeType(value, type);
            property.SetValue(row, converted);
            GridControl?.Grid.InvalidateRow(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { SetRowCellValue(rowHandle, column.FieldName, value); }

        public int[] GetSelectedRows()
        {
            if (selected.Count == 0 && IsValidRowHandle(focusedRowHandle)) return new[] { focusedRowHandle };
            return selected.ToArray();
        }

        public void ClearSelection() { if (selected.Count == 0) return; selected.Clear(); OnSelectionChanged(); }

        public void SelectAll()
        {
            for (int i = 0; i < rows.Count; i++) selected.Add(i);
            OnSelectionChanged();
        }

        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || rows.IsFixedSize || rows.IsReadOnly) return;
            rows.RemoveAt(rowHandle);
            RefreshData();
        }

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveNext() { FocusedRowHandle = focusedRowHandle + 1; }

        public void BeginUpdate() { GridControl?.BeginUpdate(); }
        public void EndUpdate() { GridControl?.EndUpdate(); RefreshData(); }
        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); }
        public void RefreshRow(int rowHandle) { if (IsValidRowHandle(rowHandle)) GridControl?.Grid.InvalidateRow(rowHandle); }
        public void LayoutChanged() { if (GridControl != null && !syncing) BuildColumns(); }

        /// <summary>Reads the rows from the grid control's data source and shows them.</summary>
        public override void RefreshData()
        {
            if (GridControl == null || GridControl.MainView != this) return;
            var filters = Columns.Select(c => c.FilterInfo.FilterString).Concat(new[] { activeFilterString }).Where(f => !string.IsNullOrWhiteSpace(f)).ToList();
            var all = GridControl.GetRows();
            rows = filters.Count == 0 ? all : all.Cast<object>().Where(row => filters.All(f => FilterCriteria.Matches(f, name => ValueOf(row, name)))).ToList();
            selected.RemoveWhere(h => h >= rows.Count);
            BuildColumns();
            var grid = GridControl.Grid;
            ApplyOptions(grid);
            syncing = true;
            try { grid.RowCount = rows.Count; }
            finally { syncing = false; }
            grid.Invalidate();
            int previous = focusedRowHandle;
            focusedRowHandle = rows.Count == 0 ? InvalidRowHandle : Math.Min(Math.Max(previous, 0), rows.Count - 1);
            ShowFocus();
            if (previous != focusedRowHandle) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, focusedRowHandle));
        }

        internal override void Attach(GridControl control)
        {
            var grid = control.Grid;
            grid.CellValueNeeded += (s, e) =>
            {
                if (control.MainView != this) return;
                var column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
                e.Value = GetRowCellDisplayText(e.RowIndex, column);
            };
            grid.CellValuePushed += (s, e) =>
            {
                if (control.MainView != this) return;
                var column = grid.Columns[e.ColumnIndex].Tag as GridColumn;
                if (column != null) SetRowCellValue(e.RowIndex, column.FieldName, e.Value);
            };
            grid.CellFormatting += (s, e) =>
            {
                if (control.MainView != this || e.RowIndex < 0) return;
                OnCellFormatting(e.RowIndex, grid.Columns[e.ColumnIndex].Tag as GridColumn, e.CellStyle);
            };
            grid.CurrentCellChanged += (s, e) =>
            {
                if (control.MainView != this || syncing || grid.CurrentCell == null) return;
                FocusedColumn = grid.CurrentCell.OwningColumn.Tag as GridColumn;
                FocusedRowHandle = grid.CurrentCell.RowIndex;
            };
            grid.SelectionChanged += (s, e) =>
            {
                if (control.MainView != this || syncing) return;
                selected.Clear();
                foreach (DataGridViewRow row in grid.SelectedRows) selected.Add(row.Index);
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            };
            grid.DoubleClick += (s, e) => { if (control.MainView == this) DoubleClick?.Invoke(this, e); };
            grid.MouseDown += (s, e) => { if (control.MainView == this) MouseDown?.Invoke(this, e); };
        }

        /// <summary>Lets a derived view set the grid's options before the rows are shown.</summary>
        internal virtual void ApplyOptions(DataGridView grid) { }

        /// <summary>Lets a derived view style a cell before it is drawn.</summary>
        internal virtual void OnCellFormatting(int rowHandle, GridColumn column, DataGridViewCellStyle style) { }

        private void OnSelectionChanged()
        {
            var grid = GridControl?.Grid;
            if (grid != null)
            {
                syncing = true;
                try
                {
                    grid.ClearSelection();
                    foreach (int handle in selected) if (handle < grid.RowCount) grid.Rows[handle].Selected = true;
                }
                finally { syncing = false; }
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ShowFocus()
        {
            var grid = GridControl?.Grid;
            if (grid == null || grid.ColumnCount == 0 || !IsValidRowHandle(focusedRowHandle) || focusedRowHandle >= grid.RowCount) return;
            syncing = true;
            try
            {
                int column = grid.CurrentCell?.ColumnIndex ?? 0;
                grid.CurrentCell = grid.Rows[focusedRowHandle].Cells[Math.Max(column, 0)];
            }
            catch (InvalidOperationException) { }
            finally { syncing = false; }
        }

        private void BuildColumns()
        {
            var grid = GridControl?.Grid;
            if (grid == null) return;
            syncing = true;
            try
            {
                grid.Columns.Clear();
                foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                {
                    var gridColumn = new DataGridViewTextBoxColumn
                    {
                        Name = column.Name ?? column.FieldName,
                        HeaderText = column.GetCaption(),
                        Width = Math.Max(column.Width, 2),
                        ReadOnly = !Editable || column.OptionsColumn.ReadOnly || !column.OptionsColumn.AllowEdit,
                        Tag = column,
                    };
                    grid.Columns.Add(gridColumn);
                }
            }
            finally { syncing = false; }
        }
    }

    /// <summary>Reports a grid cell being drawn.</summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    /// <summary>
    /// In this stub only Row feeds the cell style, through OnCellFormatting. FocusedCell,
    /// FocusedRow, SelectedRow, EvenRow, OddRow and HeaderPanel are never applied, whereas
    /// DevExpress paints with them.
    /// </summary>
    public class GridViewAppearances
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Editable and ReadOnly here are never read in this stub, so they do not lock cells. Only
    /// ColumnView.Editable and the column's OptionsColumn make grid columns read-only. In
    /// DevExpress, OptionsBehavior.Editable and ReadOnly govern editing for the whole view.
    /// </summary>
    public class GridOptionsBehavior { public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } public bool SmartVertScrollBar { get; set; } = true; }
    /// <summary>
    /// The OptionsFilter, OptionsFind and OptionsMenu flags are held but never read in this stub,
    /// so they change nothing. In DevExpress they control the auto-filter row, the find panel and
    /// the column menus.
    /// </summary>
    public class GridOptionsFilter { public bool AllowAutoFilter { get; set; } = true; public bool AllowFilterEditor { get; set; } = true; public bool AllowMRUFilterList { get; set; } = true; }
    public class GridOptionsFind { public bool AlwaysVisible { get; set; } }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool ShowAutoFilterRowItem { get; set; } = true; public bool ShowDateTimeGroupIntervalItems { get; set; } = true; public bool ShowGroupSortSummaryItems { get; set; } = true; public bool ShowSummaryItems { get; set; } = true; }
    public class GridOptionsSelection { public bool MultiSelect { get; set; } public bool EnableAppearanceFocusedCell { get; set; } = true; }
    /// <summary>
    /// Only ShowIndicator is read in this stub, by ApplyOptions. ColumnAutoWidth, RowAutoHeight,
    /// ShowFooter and the line flags have no effect, whereas DevExpress stretches columns, sizes
    /// rows, shows the footer and draws grid lines from them.
    /// </summary>
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(int rowHandle, DevExpress.Utils.Drawing.IndicatorObjectInfoArgs info) { RowHandle = rowHandle; Info = info; }
        public int RowHandle { get; private set; }
        public DevExpress.Utils.Drawing.IndicatorObjectInfoArgs Info { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    /// <summary>The usual grid view: rows under column headers, with an indicator column.</summary>
    public class GridView : ColumnView
    {
        public GridView()
        {
            Appearance = new GridViewAppearances();
            OptionsBehavior = new GridOptionsBehavior();
            OptionsFilter = new GridOptionsFilter();
            OptionsFind = new GridOptionsFind();
            OptionsMenu = new GridOptionsMenu();
            OptionsSelection = new GridOptionsSelection();
            OptionsView = new GridOptionsView();
        }

        public GridView(GridControl ownerGrid) : this() { GridControl = ownerGrid; }

        public GridViewAppearances Appearance { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsFilter OptionsFilter { get; private set; }
        public GridOptionsFind OptionsFind { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int IndicatorWidth { get; set; } = -1;
        public int DetailHeight { get; set; } = 350;
        protected virtual bool IsAllowPixelScrollingPreview { get { return true; } }

        public event RowCellStyleEventHandler RowCellStyle;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        /// <summary>The row and column under a point of the grid control.</summary>
        public ViewInfo.GridHitInfo CalcHitInfo(Point point)
        {
            var info = new ViewInfo.GridHitInfo();
            var grid = GridControl?.Grid;
            if (grid == null) return info;
            var hit = grid.HitTest(point.X, point.Y);
            info.RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : InvalidRowHandle;
            info.Column = hit.ColumnIndex >= 0 ? grid.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            return info;
        }

        internal override void ApplyOptions(DataGridView grid)
        {
            grid.MultiSelect = OptionsSelection.MultiSelect;
            // DevExpress shows the indicator column whenever ShowIndicator is true. This stub
            // shows row headers only when a CustomDrawRowIndicator handler is also attached.
            grid.RowHeadersVisible = OptionsView.ShowIndicator && CustomDrawRowIndicator != null;
            if (grid.RowHeadersVisible && IndicatorWidth > 0) grid.RowHeadersWidth = Math.Max(IndicatorWidth, 4);
        }

        internal override void OnCellFormatting(int rowHandle, GridColumn column, DataGridViewCellStyle style)
        {
            var appearance = new AppearanceObject(Appearance.Row);
            if (column != null) appearance.Assign(column.AppearanceCell);
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(rowHandle, column, appearance));
            // Only BackColor and ForeColor reach the cell style here. Any other appearance
            // settings made in a RowCellStyle handler are dropped, whereas DevExpress paints the
            // cell with the whole appearance.
            if (!appearance.BackColor.IsEmpty) style.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) style.ForeColor = appearance.ForeColor;
        }

        internal override void Attach(GridControl control)
        {
            base.Attach(control);
            var grid = control.Grid;
            grid.RowPostPaint += (s, e) =>
            {
                if (control.MainView != this || CustomDrawRowIndicator == null) return;
                var info = new DevExpress.Utils.Drawing.IndicatorObjectInfoArgs();
                var args = new RowIndicatorCustomDrawEventArgs(e.RowIndex, info);
                // Handled is never read in this stub. The default row header is painted either
                // way, and only info.DisplayText is drawn over it. In DevExpress, a handler that
                // sets Handled replaces the default indicator painting.
                CustomDrawRowIndicator(this, args);
                if (!string.IsNullOrEmpty(info.DisplayText))
                    TextRenderer.DrawText(e.Graphics, info.DisplayText, grid.Font,
                        new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height), grid.ForeColor);
            };
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>What lies under a point of a grid view.</summary>
    public class GridHitInfo
    {
        public int RowHandle { get; set; } = ColumnView.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public bool InRow { get { return RowHandle >= 0; } }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A grid view whose columns sit under bands; the stand-in shows the columns as the grid does.</summary>
    public class BandedGridView : GridView { }
}
