using System;
using System.Collections.Generic;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Runs the body of a tree-list command (add, insert, delete, move, copy, paste) of a view. The
    /// body gets the operation's work record and returns the history entry of the command: its own,
    /// the work's Memento (the model changes it recorded in the work), or null when nothing changed.
    /// </summary>
    public static class TreeListOperationAction
    {
        public static IHistoryMemento ExecAdd(AppBaseAction action, Func<TreeListOperationWork, IHistoryMemento> operation)
        {
            return Exec(action, "增加", operation);
        }

        public static IHistoryMemento ExecInsert(AppBaseAction action, Func<TreeListOperationWork, IHistoryMemento> operation)
        {
            return Exec(action, "插入", operation);
        }

        public static IHistoryMemento ExecDelete(AppBaseAction action, Func<TreeListOperationWork, IHistoryMemento> operation)
        {
            return Exec(action, "删除", operation);
        }

        public static IHistoryMemento ExecMoveUp(AppBaseAction action, Func<TreeListOperationWork, IHistoryMemento> operation)
        {
            return Exec(action, "上移", operation);
        }

        public static IHistoryMemento ExecMoveDown(AppBaseAction action, Func<TreeListOperationWork, IHistoryMemento> operation)
        {
            return Exec(action, "下移", operation);
        }

        public static IHistoryMemento ExecCopy(AppBaseAction action, Func<TreeListOperationWork, IHistoryMemento> operation)
        {
            return Exec(action, "复制", operation);
        }

        public static IHistoryMemento ExecCopyAll(AppBaseAction action, Func<TreeListOperationWork, IHistoryMemento> operation)
        {
            return Exec(action, "复制全部", operation);
        }

        public static IHistoryMemento ExecPaste(AppBaseAction action, Func<TreeListOperationWork, IHistoryMemento> operation)
        {
            return Exec(action, "粘贴", operation);
        }

        /// <summary>
        /// The work is named by the command (its kind when the action has no command name). While
        /// the body runs the work is the model's memento monitor, so the changes the model reports
        /// (MementoMonitorVistor.Notify) are recorded in it.
        /// </summary>
        private static IHistoryMemento Exec(AppBaseAction action, string kind, Func<TreeListOperationWork, IHistoryMemento> operation)
        {
            var work = new TreeListOperationWork(string.IsNullOrEmpty(action?.CmdName) ? kind : action.CmdName);
            IMementoMonitor outer = MementoMonitorVistor.Monitor;
            MementoMonitorVistor.Monitor = work;
            try
            {
                return operation(work);
            }
            finally
            {
                MementoMonitorVistor.Monitor = outer;
            }
        }
    }

    /// <summary>
    /// One tree-list operation: the model mementos recorded while it runs and the history entry
    /// that undoes them as one step.
    /// </summary>
    public class TreeListOperationWork : IMementoMonitor
    {
        public TreeListOperationWork(string name)
        {
            Name = name;
            Mementos = new List<IMemento>();
        }

        public string Name { get; private set; }

        public List<IMemento> Mementos { get; private set; }

        /// <summary>
        /// A new history entry over the mementos recorded so far, undone last to first.
        /// </summary>
        public IHistoryMemento Memento
        {
            get { return new ElementHistoryMementoGroup(Name, new List<IMemento>(Mementos)); }
        }

        /// <summary>
        /// A change the model reports while the operation runs: its memento is taken at once (before
        /// the change) and kept.
        /// </summary>
        public void Notify(Func<IMemento> func)
        {
            IMemento memento = func();
            if (memento != null)
                Mementos.Add(memento);
        }

        public void Notify(Func<IEnumerable<IMemento>> func)
        {
            foreach (IMemento memento in func())
                Notify(() => memento);
        }

        public void UnDoLast()
        {
            if (Mementos.Count > 0)
                Mementos[Mementos.Count - 1].Undo();
        }

        public void UnDoList()
        {
            for (int i = Mementos.Count - 1; i >= 0; i--)
                Mementos[i].Undo();
        }

        public IEnumerable<IMemento> Mementoes
        {
            get { return Mementos; }
        }
    }
}
