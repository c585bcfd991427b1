/*
 * Snapshots an XmTz's item list so that undo can restore which items it held and their order. The
 * constructor keeps both the live list and a copy of it. UndoIt clears the live list and refills
 * it from the copy, and GenMemento takes a fresh snapshot of the same XmTz as it is now.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 撤销记录：项目的特征列表（哪些特征、什么顺序）；撤销时列表回到记下的样子，增加、插入或删除的特征随之出入
    /// </summary>
    [Serializable]
    public class FeatureListMemento : ElementMemento
    {
        private readonly GcKeyValueList<XmTzItem> _list;
        private readonly List<XmTzItem> _items;

        public FeatureListMemento(XmTz xmTz)
            : base(xmTz)
        {
            this._list = xmTz.XmTzItems;
            // Copied, so later adds and removes on the live list never reach the snapshot.
            this._items = new List<XmTzItem>(xmTz.XmTzItems);
        }

        public override void UndoIt()
        {
            this._list.Clear();
            foreach (XmTzItem item in this._items)
                this._list.Add(item);
        }

        public override IMemento GenMemento()
        {
            return new FeatureListMemento((XmTz)this.Element);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }

        public override MementoKind GetKind()
        {
            return MementoKind.DataChange;
        }
    }
}
