/*
 * Runs an edit on a document workspace and makes its result one undo step: a plain memento marks
 * the document modified and is wrapped in a one-item group, while a nested history memento passes
 * through untouched.
 */
using System;
using System.Collections.Generic;
using RaldaZa.QD2013.HistoryMementos;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 在文档工作区上做一次操作：操作返回改动前的记录，作为一步撤销
    /// </summary>
    public static class WorkspaceDoActionExtensions
    {
        public static IHistoryMemento DoAction(this IDocumentWorkspace workspace, Func<IDocumentWorkspace, IMemento> action)
        {
            IMemento memento = action(workspace);
            // Null means nothing changed, so there is no undo step and the document is not marked
            // modified.
            if (memento == null)
                return null;
            if (workspace != null && workspace.Document != null)
                workspace.Document.IsModified = true;
            return new ElementHistoryMementoGroup("", new List<IMemento> { memento });
        }

        /// <summary>
        /// 一次操作中又做一次操作：里面那次的记录即这一步
        /// </summary>
        public static IHistoryMemento DoAction(this IDocumentWorkspace workspace, Func<IDocumentWorkspace, IHistoryMemento> action)
        {
            return action(workspace);
        }
    }
}
