/*
 * Null-object history entry with an empty name. Undo returns another empty entry, focusing does
 * nothing, and disposal keeps the base behaviour.
 */
using System;

namespace RaldaZa.QD2013.HistoryMementos
{
    /// <summary>
    /// 空对象模式的一个实现类
    /// </summary>
    public class NullHistoryMemento : HistoryMemento
    {
        public NullHistoryMemento()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// 没有可撤销的内容，撤销的结果还是一个空历史
        /// </summary>
        protected override IHistoryMemento OnUndo()
        {
            return new NullHistoryMemento();
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }
}
