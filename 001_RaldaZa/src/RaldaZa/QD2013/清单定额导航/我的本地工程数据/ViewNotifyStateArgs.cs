namespace RaldaZa.QD2013.清单定额导航.我的本地工程数据
{
    using System;

    /// <summary>
    /// What a view posts to a document before it changes the document it shows: the view, and how to get
    /// the memento that undoes the change.
    /// </summary>
    public class ViewNotifyStateArgs : EventArgs
    {
        public ViewNotifyStateArgs(object view, Func<IHistoryMemento> memento)
        {
            this.View = view;
            this.Memento = memento;
        }

        public object View { get; private set; }

        public Func<IHistoryMemento> Memento { get; private set; }
    }
}
