/*
 * An undo-history entry that runs a supplied undo action with its workspace and itself, then
 * returns Reverse as the entry for the opposite stack.
 */
using System;
using RaldaZa.QD2013.HistoryMementos;

namespace RaldaZa.QD2013.Actions.HistoryCommands
{
    /// <summary>
    /// 命令的历史记录：撤销时以工作区和本记录调用给定的撤销过程；撤销之后可再撤回的是 Reverse（没有时为空记录）
    /// </summary>
    public class CommandHistory : HistoryMemento
    {
        private readonly IDocumentWorkspace _workspace;
        private readonly Action<IDocumentWorkspace, IHistoryMemento> _undo;

        public CommandHistory(IDocumentWorkspace workspace, string name, Action<IDocumentWorkspace, IHistoryMemento> undo)
            : base(name)
        {
            _workspace = workspace;
            _undo = undo;
        }

        /// <summary> 撤销过程留下的记录（如重做一个命令时命令新得到的记录），撤销之后放回另一栈 </summary>
        public IHistoryMemento Reverse { get; set; }

        protected override IHistoryMemento OnUndo()
        {
            // If the undo action is null, undo does nothing but still returns an entry.
            if (_undo != null)
                _undo(_workspace, this);
            // The undo action receives this entry and may set Reverse on it first. The result is
            // never null, because an empty NullHistoryMemento stands in when Reverse is unset.
            return Reverse ?? new NullHistoryMemento();
        }

        /// <summary>
        /// Leaves focus unchanged, and focusAction is never called.
        /// </summary>
        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }
}
