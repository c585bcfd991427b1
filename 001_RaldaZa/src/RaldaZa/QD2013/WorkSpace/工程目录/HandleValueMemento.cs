using System;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.工程目录
{
    /// <summary>
    /// The undo record of one property value copied to a catalog: UndoIt puts the old value back
    /// (and tells the handler), GenMemento records the value as it is now, so that the undo can be
    /// redone; the redo action sets the copied value again on the catalog the property is in.
    /// </summary>
    public class HandleValueMemento : BaseMemento
    {
        private readonly GcKeyValue _item;
        private readonly string _value;
        private readonly EventHandler _changed;
        private readonly Action<GcCatalog> _redo;
        private readonly HistoryStack _history;

        public HandleValueMemento(GcKeyValue item, string value, EventHandler changed, Action<GcCatalog> redo, HistoryStack history)
        {
            _item = item;
            _value = value;
            _changed = changed;
            _redo = redo;
            _history = history;
        }

        public override IElement GetElement
        {
            get { return _item; }
        }

        public override void UndoIt()
        {
            _item.Value = _value;
            if (_changed != null)
                _changed(_item, EventArgs.Empty);
        }

        public override IMemento GenMemento()
        {
            return new HandleValueMemento(_item, _item.Value, _changed, _redo, _history);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            focusAction(_item);
        }

        public override MementoKind GetKind()
        {
            return MementoKind.ChangedPropValue;
        }
    }

    public static class TreeNodeCollectionExtensions
    {
        /// <summary>
        /// Runs the action on each node of the collection (not on their children).
        /// </summary>
        public static void ForEach(this TreeNodeCollection nodes, Action<TreeNode> action)
        {
            foreach (TreeNode node in nodes)
                action(node);
        }
    }
}
