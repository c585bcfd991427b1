using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The helpers commands reach through their document workspace: the tab commands, the
    /// workspace's helper objects (made on first use and kept while a New scope is open), and the
    /// wait cursor.
    /// </summary>
    public static class WorkspaceCommandExtensions
    {
        private static string HelperName(Type type)
        {
            return "__helper__" + type.FullName;
        }

        public static void Invoke(this IDocumentWorkspace workspace, TabCommand command)
        {
            command.Apply(workspace);
        }

        /// <summary>
        /// Runs the action the helper hands back (e.g. p => p.Close).
        /// </summary>
        public static void Invoke<T>(this IDocumentWorkspace workspace, Func<T, Action> pick) where T : new()
        {
            Action action = pick(Helper<T>(workspace));
            if (action != null)
                action();
        }

        /// <summary>
        /// Runs the action on the workspace's helper of type T.
        /// </summary>
        public static void Invoke<T>(this IDocumentWorkspace workspace, Action<T> action) where T : new()
        {
            action(Helper<T>(workspace));
        }

        /// <summary>
        /// Runs the action on the workspace's bridge of the centralized pricing pages.
        /// </summary>
        public static void Invoke(this IDocumentWorkspace workspace, Action<JSInvoke> action)
        {
            action(Helper<JSInvoke>(workspace));
        }

        /// <summary>
        /// Makes a helper of type T (with the arguments given) the workspace's own until the scope
        /// returned is disposed.
        /// </summary>
        public static IDisposable New<T>(this IDocumentWorkspace workspace, params object[] args)
        {
            object helper = Activator.CreateInstance(typeof(T), args);
            Bind(helper, workspace);
            string name = HelperName(typeof(T));
            object before = workspace.WorkspaceRuntimeProperties.Get(name);
            workspace.WorkspaceRuntimeProperties.Set(name, helper);
            return new Scope(() => workspace.WorkspaceRuntimeProperties.Set(name, before));
        }

        /// <summary>
        /// Runs the work under the wait cursor.
        /// </summary>
        public static void ShowWaitDialog(this IDocumentWorkspace workspace, Action work)
        {
            Cursor before = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                work();
            }
            finally
            {
                Cursor.Current = before;
            }
        }

        /// <summary>
        /// The workspace's helper of type T: the one a New scope made, else a new one.
        /// </summary>
        public static T Helper<T>(IDocumentWorkspace workspace) where T : new()
        {
            object helper = workspace.WorkspaceRuntimeProperties.Get(HelperName(typeof(T)));
            if (!(helper is T))
            {
                helper = new T();
                Bind(helper, workspace);
            }
            return (T)helper;
        }

        /// <summary>
        /// Gives the workspace's unit project its combined bill items (an empty list when it has none).
        /// </summary>
        public static void InitializeZhq(this IDocumentWorkspace workspace)
        {
            RaldaZa.QD2013.Model.Dwgc dwgc = workspace.CurrentProject == null ? null : workspace.CurrentProject.Dwgc;
            if (dwgc != null && dwgc.ZhqdCollection == null)
                dwgc.ZhqdCollection = new RaldaZa.QD2013.Model.ZhqdCollection();
        }

        private static void Bind(object helper, IDocumentWorkspace workspace)
        {
            if (helper is JSInvoke)
                ((JSInvoke)helper).Workspace = workspace;
            else if (helper is TabCommand)
                ((TabCommand)helper).Workspace = workspace;
        }

        /// <summary>
        /// Shows a message on the main window's wait caption while a long step runs.
        /// </summary>
        public static void AlertMessage(this IDocumentWorkspace workspace, string message)
        {
            if (Global.AppWorkspace != null)
                Global.AppWorkspace.SetWaitCaption(message, "");
        }

        /// <summary>
        /// Ends the wait that AlertMessage showed.
        /// </summary>
        public static void HideProgress(this IDocumentWorkspace workspace)
        {
            if (Global.AppWorkspace != null)
                Global.AppWorkspace.CloseWait();
        }

        private class Scope : IDisposable
        {
            private Action _end;

            public Scope(Action end)
            {
                _end = end;
            }

            public void Dispose()
            {
                if (_end != null)
                    _end();
                _end = null;
            }
        }
    }
}
