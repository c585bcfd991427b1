using System;
using System.Collections.Generic;
using System.Threading;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Main.BgTask
{
    /// <summary>
    /// Runs the background tasks of the opened documents: the tasks of one document one after
    /// another, in the order they were added, on a background thread.
    /// </summary>
    public class WorkManager
    {
        public static readonly WorkManager Instance = new WorkManager();

        private readonly Dictionary<Document, Queue<BackTask>> _chains = new Dictionary<Document, Queue<BackTask>>();

        /// <summary>
        /// Adds the task to the document's chain; a chain that is not running starts.
        /// </summary>
        public void AddChainBackTask(Document document, BackTask backTask)
        {
            lock (_chains)
            {
                Queue<BackTask> chain;
                if (_chains.TryGetValue(document, out chain))
                {
                    chain.Enqueue(backTask);
                    return;
                }
                chain = new Queue<BackTask>();
                chain.Enqueue(backTask);
                _chains.Add(document, chain);
            }
            ThreadPool.QueueUserWorkItem(delegate { RunChain(document); });
        }

        private void RunChain(Document document)
        {
            while (true)
            {
                BackTask task;
                lock (_chains)
                {
                    Queue<BackTask> chain = _chains[document];
                    if (chain.Count == 0)
                    {
                        _chains.Remove(document);
                        return;
                    }
                    task = chain.Dequeue();
                }
                try
                {
                    task.Run();
                }
                catch (Exception ex)
                {
                    // A failed task does not stop the ones after it.
                    Console.WriteLine(ex);
                }
            }
        }
    }
}
