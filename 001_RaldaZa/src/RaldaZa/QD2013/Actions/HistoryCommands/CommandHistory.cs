using System;
using RaldaZa.QD2013.HistoryMementos;

namespace RaldaZa.QD2013.Actions.HistoryCommands
{
    /// <summary>
    /// 命令的历史记录：撤销时以工作区和本记录调用给定的撤销过程；撤销之后没有可重做的内容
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

        protected override IHistoryMemento OnUndo()
        {
            if (_undo != null)
                _undo(_workspace, this);
            return new NullHistoryMemento();
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }
}
