using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Runs the work on a document window's book: the work itself, then what follows it, one after the
    /// other on the caller's (the window's) thread, since both change what the window shows.
    /// </summary>
    public class DocumentWorkspaceBookProvider
    {
        private static readonly DocumentWorkspaceBookProvider instance = new DocumentWorkspaceBookProvider();

        public static DocumentWorkspaceBookProvider GetInstance()
        {
            return instance;
        }

        public void InvokeBackWork(Action work, Action completed)
        {
            work?.Invoke();
            completed?.Invoke();
        }
    }
}
