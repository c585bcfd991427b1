using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The undo history of a document workspace (DocumentWorkspace.History). Both lists are used
    /// as stacks, with the top at the last index, like LocationStack.
    /// </summary>
    public class HistoryStack
    {
        public HistoryStack()
        {
            UndoStack = new List<IHistoryMemento>();
            RedoStack = new List<IHistoryMemento>();
        }

        /// <summary>
        /// 可撤销的历史
        /// </summary>
        public List<IHistoryMemento> UndoStack { get; private set; }

        /// <summary>
        /// 可重做的历史
        /// </summary>
        public List<IHistoryMemento> RedoStack { get; private set; }

        /// <summary>
        /// Whether the history holds changes since it was last marked clean.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// A new step: it goes on the undo stack and the redo stack is emptied. Its records are not
        /// closed: closing an element's record disposes the element, and the redo of an undone delete
        /// holds an element that is back in the model.
        /// </summary>
        public void PushNewMemento(IHistoryMemento memento)
        {
            if (memento == null)
                return;
            RedoStack.Clear();
            UndoStack.Add(memento);
            IsDirty = true;
        }

        /// <summary>
        /// 记下一个命令的历史记录（与 PushNewMemento 相同）
        /// </summary>
        public void AddCommand(IHistoryMemento memento)
        {
            PushNewMemento(memento);
        }

        /// <summary>
        /// Undoes the last step; the memento its undo returns goes on the redo stack. False when
        /// there is no step to undo.
        /// </summary>
        public bool Undo()
        {
            return Step(UndoStack, RedoStack);
        }

        /// <summary>
        /// Redoes the last undone step: the memento its undo returns goes back on the undo stack.
        /// False when there is no step to redo.
        /// </summary>
        public bool Redo()
        {
            return Step(RedoStack, UndoStack);
        }

        /// <summary>
        /// Takes the top memento off one stack, performs its undo and puts the reverse memento on
        /// the other stack.
        /// </summary>
        private bool Step(List<IHistoryMemento> from, List<IHistoryMemento> to)
        {
            if (from.Count == 0)
                return false;
            IHistoryMemento memento = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            IHistoryMemento reverse = memento.PerformUndo();
            if (reverse != null)
                to.Add(reverse);
            IsDirty = true;
            return true;
        }
    }
}
