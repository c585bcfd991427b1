/*
 * Adapts a list of IMementos to one HistoryMemento, so several element changes undo as a single
 * step under one name.
 */
using System;
using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.HistoryMementos
{
    /// <summary>
    /// 基625定额或者单项历史类型
    /// 记录历史的时候，应使用此历史
    /// </summary>
    public class ElementHistoryMementoGroup : HistoryMemento
    {
        private readonly List<IMemento> _iMementoList;

        public ElementHistoryMementoGroup(string name, List<IMemento> mementoList)
            : base(name)
        {
            _iMementoList = mementoList;
        }

        /// <summary>
        /// 按记录的倒序逐个撤销；返回的一组历史按撤销的次序记下，整组还原时（同样倒序）按原来的次序重做
        /// </summary>
        protected override IHistoryMemento OnUndo()
        {
            var redoList = new List<IMemento>();
            // Example: for the list [A, B, C] this runs C, then B, then A, and returns a group
            // [C', B', A'] of their inverses.
            for (int i = _iMementoList.Count - 1; i >= 0; i--)
            {
                redoList.Add(_iMementoList[i].Undo());
            }
            return new ElementHistoryMementoGroup(Name, redoList);
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            // Focus goes to the first recorded memento; an empty list gives no focus.
            if (_iMementoList.Count > 0)
                _iMementoList[0].FocusToElement(focusAction);
        }

        protected override void DoDispose()
        {
            // Every memento is disposed, in list order.
            _iMementoList.ForEach(m => m.Dispose());
        }
    }
}
