using System;
using System.Threading;
using System.Threading.Tasks;
using QB.Model;

namespace QB.Core
{
    /// <summary>
    /// QB's engine: its current instance hands out the services the program registers (resolved
    /// through QB.App.Lite.Notifier); null for a service none registers.
    /// </summary>
    public sealed class QBEngine
    {
        private static readonly QBEngine current = new QBEngine();

        public static QBEngine Current
        {
            get { return current; }
        }

        public T RequestService<T>() where T : class
        {
            return QB.App.Lite.Notifier.Resolve<T>();
        }
    }

    /// <summary>
    /// The document QB is editing (Current).
    /// </summary>
    public interface IEditDocumentService
    {
        DocumentRoot Current { get; }
    }

    /// <summary>
    /// Runs work on the window thread: InvokeSyncAction runs an action there and waits for it (at
    /// once where there is no window application, or on its thread already).
    /// </summary>
    public sealed class WorkBackgroundManager
    {
        private static readonly WorkBackgroundManager global = new WorkBackgroundManager();

        public static WorkBackgroundManager Global
        {
            get { return global; }
        }

        public void InvokeSyncAction(Action action)
        {
            System.Windows.Application application = System.Windows.Application.Current;
            if (application == null || application.Dispatcher.CheckAccess())
                action();
            else
                application.Dispatcher.Invoke(action);
        }
    }

    /// <summary>
    /// The task scheduler of the window thread: tasks scheduled on Instance run on the
    /// synchronization context current when it is first asked for (the window thread's), or on the
    /// thread pool where there is none.
    /// </summary>
    public static class UISynchronizeContext
    {
        private static TaskScheduler instance;

        public static TaskScheduler Instance
        {
            get
            {
                if (instance == null)
                    instance = SynchronizationContext.Current == null ? TaskScheduler.Default : TaskScheduler.FromCurrentSynchronizationContext();
                return instance;
            }
        }
    }
}
