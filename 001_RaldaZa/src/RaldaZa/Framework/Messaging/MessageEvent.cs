using System;

namespace RaldaZa.Framework
{
    /// <summary>
    /// A message a workspace hands to the panels that listen (IDocumentWorkspace.SendMessage / AcceptMessage).
    /// </summary>
    public delegate void MessageEvent(object sender, MessageEventArgs e);

    /// <summary>
    /// The message's text (e.g. 刷新工程任务) and the object it is about.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string message, object data)
        {
            this.Message = message;
            this.Data = data;
        }

        public string Message { get; private set; }

        public object Data { get; private set; }
    }

    /// <summary>
    /// What a panel wants done when the workspace's steps change: ChangeAction after a step is redone,
    /// BackAction after one is undone; ShowMessageBoxAction gives the text that tells of it.
    /// </summary>
    public class CxCommand
    {
        public Action ChangeAction { get; set; }

        public Action BackAction { get; set; }

        public Func<string> ShowMessageBoxAction { get; set; }
    }
}
