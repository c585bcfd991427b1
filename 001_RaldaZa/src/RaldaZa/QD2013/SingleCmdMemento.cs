/*
 * On undo, SingleCmdMemento runs UndoAction and returns a CommandHistory as the redo step. When
 * that step runs, its callback builds an ApplyCommand for the workspace and passes it by ref to
 * RedoAction, which fills Data with the record of the redone command. That record becomes the
 * CommandHistory's Reverse, the step a following undo takes back.
 */
using System;
using RaldaZa.QD2013.Actions.HistoryCommands;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 重做一个命令时的参数：工作区与命令执行得到的历史记录
    /// </summary>
    public class ApplyCommand
    {
        public IDocumentWorkspace Workspace { get; set; }

        public IHistoryMemento Data { get; set; }
    }

    /// <summary>
    /// Passing the argument by ref lets a handler set Data or replace the object, and the caller
    /// reads e.Data afterwards.
    /// </summary>
    public delegate void ApplyCommandHandler(ref ApplyCommand e);

    /// <summary>
    /// 单个命令的历史记录：撤销时调用 UndoAction（工作区、本记录）；撤销之后的重做调用 RedoAction
    /// </summary>
    public class SingleCmdMemento : HistoryMemento
    {
        public SingleCmdMemento()
            : base(string.Empty)
        {
        }

        public DocumentWorkspaceAction Command { get; set; }

        public ApplyCommandHandler RedoAction { get; set; }

        public Action<IDocumentWorkspace, IHistoryMemento> UndoAction { get; set; }

        /// <summary> 记录的名称（与 Name 相同） </summary>
        public string Text
        {
            get { return Name; }
            set { Name = value; }
        }

        public object Tag { get; set; }

        /// <summary> 命令所在的工作区 </summary>
        public IDocumentWorkspace Workspace { get; set; }

        protected override IHistoryMemento OnUndo()
        {
            if (UndoAction != null)
                UndoAction(Workspace, this);
            // The callback receives the workspace and the memento it runs on, not this record's
            // own Workspace.
            return new CommandHistory(Workspace, Name, (workspace, memento) =>
            {
                var e = new ApplyCommand { Workspace = workspace };
                if (RedoAction != null)
                    RedoAction(ref e);
                // The record the redone command gives (e.Data) is the step a later undo takes back.
                var redone = e.Data as SingleCmdMemento;
                // The workspace is filled in only when missing, so the redone record's own OnUndo
                // passes a workspace to its UndoAction.
                if (redone != null && redone.Workspace == null)
                    redone.Workspace = workspace;
                ((CommandHistory)memento).Reverse = e.Data;
            });
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
        /// <summary> 命令之前的对象（如工程） </summary>
        public object Object_pre { get; set; }

        /// <summary> 命令之后的对象（如工程的副本） </summary>
        public object Object_after { get; set; }
    }
}
