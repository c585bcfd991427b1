using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.工程量.Forms
{
    /// <summary>
    /// The record of the names a catalog's marking changed (用户标识记录).
    /// </summary>
    public class UserTagRecord
    {
        /// <summary>
        /// The names before the marking, by item; UndoIt gives them back.
        /// </summary>
        public class Memento : IMemento
        {
            public System.Collections.Generic.Dictionary<XmItem, string> Names { get; } = new System.Collections.Generic.Dictionary<XmItem, string>();

            public IMemento Undo()
            {
                UndoIt();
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
                foreach (var pair in Names)
                    pair.Key.名称 = pair.Value;
            }

            public MementoKind GetKind()
            {
                return MementoKind.None;
            }

            public void Dispose()
            {
            }
        }
    }
}
