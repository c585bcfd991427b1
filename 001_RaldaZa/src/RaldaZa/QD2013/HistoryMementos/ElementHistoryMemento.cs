/*
 * Adapts one IMemento to the HistoryMemento base: undo, focus and disposal all go to the wrapped
 * memento.
 */
using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.HistoryMementos
{
    /// <summary>
    /// 基625定额或者单项历史类型
    /// 记录历史的时候，应使用此历史
    /// </summary>
    public class ElementHistoryMemento : HistoryMemento 
    {
        private readonly IMemento _iMemento;

        public ElementHistoryMemento(string name, IMemento memento)
            : base(name)
        {
            _iMemento = memento;
        }

        /// <summary>
        /// 撤销记录的修改；返回的历史可再把这次撤销还原
        /// </summary>
        protected override IHistoryMemento OnUndo()
        {
            // Undo on the wrapped memento yields its inverse, which is wrapped under the same
            // name, so undo and redo alternate between the two.
            return new ElementHistoryMemento(Name, _iMemento.Undo());
        }

        public override void FocusToElement(Action<object> focusAction)
        {
            _iMemento.FocusToElement(focusAction);
        }

        protected override void DoDispose()
        {
            _iMemento.Dispose();
        }
    }
}
