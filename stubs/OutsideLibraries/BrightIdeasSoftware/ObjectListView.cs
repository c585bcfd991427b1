// Stand-in for ObjectListView (namespace BrightIdeasSoftware): a WinForms ListView that shows one row per model
// object, each column's text taken from its AspectGetter or from the property its AspectName names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>Gives the value a column shows for a model object.</summary>
    public delegate object AspectGetterDelegate(object rowObject);

    /// <summary>A column of an ObjectListView.</summary>
    public class OLVColumn : ColumnHeader
    {
        /// <summary>Name of the model's property (dotted for nested ones) whose value the column shows.</summary>
        public string AspectName { get; set; }

        /// <summary>When set, gives the column's value instead of AspectName.</summary>
        [Browsable(false)]
        public AspectGetterDelegate AspectGetter { get; set; }

        public bool IsEditable { get; set; } = true;

        /// <summary>The value this column shows for a model object.</summary>
        public object GetValue(object rowObject)
        {
            if (AspectGetter != null)
                return AspectGetter(rowObject);
            if (string.IsNullOrEmpty(AspectName) || rowObject == null)
                return null;
            object value = rowObject;
            foreach (var part in AspectName.Split('.'))
            {
                if (value == null)
                    return null;
                var property = TypeDescriptor.GetProperties(value).Find(part, true);
                value = property != null ? property.GetValue(value) : value.GetType().GetField(part)?.GetValue(value);
            }
            return value;
        }

        public string GetStringValue(object rowObject) => Convert.ToString(GetValue(rowObject));

        /// <summary>Shows this column's values again for every row.</summary>
        public void Invalidate()
        {
            (ListView as ObjectListView)?.RefreshObjects();
        }
    }

    /// <summary>A row of an ObjectListView; RowObject is the model it shows.</summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; set; }
    }

    /// <summary>Data of the FormatRow event, raised each time a row is filled from its model.</summary>
    public class FormatRowEventArgs : EventArgs
    {
        public ObjectListView ListView { get; internal set; }
        public OLVListItem Item { get; internal set; }
        public int RowIndex { get; internal set; }
        public object Model => Item?.RowObject;
    }

    /// <summary>
    /// The COM callback through which Windows asks a virtual list for item positions; the program implements it
    /// and calls none of its methods, so the stand-in's interface has none.
    /// </summary>
    public interface IOwnerDataCallback
    {
    }

    /// <summary>Look of the column headers (kept by the designer; the headers draw as the ListView's own).</summary>
    public class HeaderFormatStyle : Component
    {
    }

    /// <summary>A ListView whose rows are model objects.</summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        private readonly List<object> _objects = new List<object>();

        /// <summary>The designer brackets its settings with these; the list needs nothing done there.</summary>
        public void BeginInit() { }

        public void EndInit() { }

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        public event EventHandler<FormatRowEventArgs> FormatRow;

        /// <summary>Every OLVColumn of the list, shown or not.</summary>
        [Browsable(false)]
        public List<OLVColumn> AllColumns => Columns.OfType<OLVColumn>().ToList();

        [Browsable(false)]
        public IEnumerable Objects => _objects.ToList();

        [Browsable(false)]
        public OLVListItem SelectedItem
        {
            get => Items.OfType<OLVListItem>().FirstOrDefault(item => item.Selected);
            set
            {
                foreach (ListViewItem item in Items)
                    item.Selected = item == value;
            }
        }

        [Browsable(false)]
        public int SelectedIndex
        {
            get => SelectedItem?.Index ?? -1;
            set
            {
                for (int i = 0; i < Items.Count; i++)
                    Items[i].Selected = i == value;
            }
        }

        [Browsable(false)]
        public object SelectedObject => SelectedItem?.RowObject;

        public virtual void SetObjects(IEnumerable collection)
        {
            _objects.Clear();
            if (collection != null)
                _objects.AddRange(collection.Cast<object>());
            BuildList();
        }

        public virtual void AddObject(object modelObject)
        {
            _objects.Add(modelObject);
            Items.Add(MakeItem(modelObject, Items.Count));
        }

        public virtual void RemoveObject(object modelObject)
        {
            _objects.Remove(modelObject);
            var item = ItemOf(modelObject);
            if (item != null)
                Items.Remove(item);
        }

        public virtual void ClearObjects() => SetObjects(null);

        /// <summary>Fills the model's row again from its current values.</summary>
        public virtual void RefreshObject(object modelObject)
        {
            var item = ItemOf(modelObject);
            if (item != null)
                FillItem(item, item.Index);
        }

        public virtual void RefreshObjects()
        {
            foreach (OLVListItem item in Items)
                FillItem(item, item.Index);
        }

        private OLVListItem ItemOf(object modelObject) => Items.OfType<OLVListItem>().FirstOrDefault(i => Equals(i.RowObject, modelObject));

        private void BuildList()
        {
            BeginUpdate();
            try
            {
                Items.Clear();
                Items.AddRange(_objects.Select((model, index) => (ListViewItem)MakeItem(model, index)).ToArray());
            }
            finally
            {
                EndUpdate();
            }
        }

        private OLVListItem MakeItem(object modelObject, int index)
        {
            var item = new OLVListItem(modelObject);
            FillItem(item, index);
            return item;
        }

        private void FillItem(OLVListItem item, int index)
        {
            var columns = Columns.OfType<OLVColumn>().OrderBy(c => c.Index).ToList();
            item.SubItems.Clear();
            item.Text = columns.Count == 0 ? Convert.ToString(item.RowObject) : columns[0].GetStringValue(item.RowObject);
            foreach (var column in columns.Skip(1))
                item.SubItems.Add(column.GetStringValue(item.RowObject));
            FormatRow?.Invoke(this, new FormatRowEventArgs { ListView = this, Item = item, RowIndex = index });
        }
    }

    /// <summary>ObjectListView for long lists (the stand-in fills all rows at once).</summary>
    public class FastObjectListView : ObjectListView
    {
    }

    /// <summary>ObjectListView whose rows come from a DataTable, DataView or other list (one row per item).</summary>
    public class FastDataListView : ObjectListView
    {
        private object _dataSource;

        [Browsable(false)]
        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                SetObjects(value is IListSource source ? source.GetList() : value as IEnumerable);
            }
        }
    }
}
