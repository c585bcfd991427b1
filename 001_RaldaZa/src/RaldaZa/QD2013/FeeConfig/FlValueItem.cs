/*
 * Exposes one named rate of a rate list as a value. It reads 0 (or null for the optional kind)
 * when the row is absent and creates the row on the first non-null write. FlValueMemento captures
 * the value when it is created and writes it back on UndoIt through Current. undoMemento records
 * the value after the change, and ToHistoryMemento bundles several mementos into one named undo
 * step that restores them newest first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 费率表中按名称（Mc）取的一个费率值：读时为该名费率行的费率（没有该行时为 0），写时改其费率（没有该行时加一行）。
    /// </summary>
    public class FlValueItem
    {
        private readonly FlList _list;

        public FlValueItem(FlList list, string name, string caption)
        {
            _list = list;
            Name = name;
            Caption = caption;
        }

        /// <summary>
        /// 费率行的名称（Mc）
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 费率行的中文名（Zwmc）
        /// </summary>
        public string Caption { get; private set; }

        /// <summary>
        /// 该名的费率行；没有时为空
        /// </summary>
        public FlItem Row
        {
            // Looked up on every access rather than cached, so rows added, renamed or removed on
            // the list are seen; the first row with that Mc wins.
            get { return _list.FirstOrDefault(p => p.Mc == Name); }
        }

        public decimal Value
        {
            get { return Row == null ? 0m : (decimal)Row.Fl; }
            set { Write(value); }
        }

        protected void Write(decimal? value)
        {
            var row = Row;
            if (row == null)
            {
                // Writing null where no row exists changes nothing, so undoing back to "no row"
                // does not create one.
                if (value == null)
                    return;
                row = new FlItem { Mc = Name, Zwmc = Caption };
                _list.Add(row);
            }
            // A null written to an existing row sets its rate to 0 rather than removing the row.
            row.Fl = (double)value.GetValueOrDefault();
        }

        /// <summary>
        /// 记下现在的值；其 UndoIt 放回此值（undoMemento 之后重做时为那时的值）
        /// </summary>
        public IMemento createMemento()
        {
            return new FlValueMemento(this);
        }

        /// <summary>
        /// 费率的公式：名称 = 值（值与系统费率相同时不用公式）
        /// </summary>
        public static string ValueToFormula(string name, object value)
        {
            // Plain concatenation: ("A", 5) gives "A=5", and a null value gives the name followed
            // by "=".
            return name + "=" + value;
        }

        /// <summary>
        /// 现在的值（没有该行时为空）
        /// </summary>
        internal decimal? Current
        {
            get { return Row == null ? (decimal?)null : (decimal)Row.Fl; }
            set { Write(value); }
        }
    }

    /// <summary>
    /// 可空的费率值（没有该行时为空，如甲供材料费率）
    /// </summary>
    public class FlOptionalValueItem : FlValueItem
    {
        public FlOptionalValueItem(FlList list, string name, string caption) : base(list, name, caption)
        {
        }

        /// <summary>
        /// This hides Value rather than overriding it: read through an FlValueItem reference, a
        /// missing row still gives 0.
        /// </summary>
        public new decimal? Value
        {
            get { return Current; }
            set { Write(value); }
        }
    }

    /// <summary>
    /// 一个费率值的记录：UndoIt 放回记下的值；undoMemento 记下现在的值作重做之用
    /// </summary>
    public class FlValueMemento : IMemento
    {
        private readonly FlValueItem _item;
        private readonly decimal? _before;

        public FlValueMemento(FlValueItem item)
        {
            _item = item;
            // Captured at construction, so the memento must be created before the value is
            // changed.
            _before = item.Current;
        }

        /// <summary>
        /// 改过之后的值（undoMemento 时记下）
        /// </summary>
        public decimal? After { get; private set; }

        public void KeepCurrent()
        {
            After = _item.Current;
        }

        public IMemento Undo()
        {
            UndoIt();
            // UndoIt is performed here and no redo memento is returned.
            return null;
        }

        public void FocusToElement(Action<object> focusAction)
        {
        }

        public IElement GetElement
        {
            get { return null; }
        }

        public void UndoIt()
        {
            // Goes through Write, so a null before-value leaves any row created in the meantime in
            // place with a rate of 0.
            _item.Current = _before;
        }

        public MementoKind GetKind()
        {
            return MementoKind.OneProp;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// 记录（IMemento）作撤销的一步
    /// </summary>
    public static class MementoExtensions
    {
        /// <summary>
        /// 把记录备作撤销：记下现在（改过之后）的值；值不变
        /// </summary>
        public static void undoMemento(this IMemento memento)
        {
            var value = memento as FlValueMemento;
            if (value != null)
                value.KeepCurrent();
        }

        /// <summary>
        /// 一组记录作名为 name 的一步：撤销时按相反的次序放回各记录
        /// </summary>
        public static IHistoryMemento ToHistoryMemento(this List<IMemento> mementos, string name)
        {
            // A copy, so later changes to the caller's list do not alter this step.
            var list = mementos.ToList();
            return new Memento(null, () =>
            {
                // Reverse order lets the earliest before-value win: if m1 captured 3 and m2
                // captured 5 for the same rate, m2 writes 5 and then m1 writes 3.
                for (int i = list.Count - 1; i >= 0; i--)
                    list[i].UndoIt();
            }) { Name = name };
        }
    }
}
