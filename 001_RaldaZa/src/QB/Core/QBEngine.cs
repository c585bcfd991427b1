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

        private readonly DocumentRootFactory documentFactory = new DocumentRootFactory();

        /// <summary>
        /// The documents opened in QB, by their id.
        /// </summary>
        public DocumentRootFactory DocumentFactory
        {
            get { return documentFactory; }
        }
    }

    /// <summary>
    /// Finds an opened document by the id of one of its files: the edited document (IEditDocumentService)
    /// when a tender or bid file of it has that id; null otherwise.
    /// </summary>
    public sealed class DocumentRootFactory
    {
        public DocumentRoot GetDocument(string id)
        {
            IEditDocumentService service = QBEngine.Current.RequestService<IEditDocumentService>();
            DocumentRoot root = service == null ? null : service.Current;
            if (root == null || id == null)
                return null;
            foreach (Document document in root.TBDocuments)
                if (document.Id.ToString() == id)
                    return root;
            foreach (Document document in root.ZBDocuments)
                if (document.Id.ToString() == id)
                    return root;
            return null;
        }
    }

    /// <summary>
    /// Values kept for an object (a document) under a key while the object lives.
    /// </summary>
    public static class StateObject
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, System.Collections.Generic.Dictionary<string, object>> states = new System.Runtime.CompilerServices.ConditionalWeakTable<object, System.Collections.Generic.Dictionary<string, object>>();

        public static void Set(object owner, Key key, object value)
        {
            states.GetOrCreateValue(owner)[key.Name] = value;
        }

    }

    /// <summary>
    /// The name a state is kept under.
    /// </summary>
    public sealed class Key
    {
        public Key(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each element; nothing for a null sequence.
        /// </summary>
        public static void ForEachOrNull<T>(this System.Collections.Generic.IEnumerable<T> source, Action<T> action)
        {
            if (source == null)
                return;
            foreach (T item in source)
                action(item);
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
