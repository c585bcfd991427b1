/*
 * Opens a set of document files in parallel. Paths are collected with Add; Run then queues one
 * work item per path on a SmartThreadPool sized to poolsize, reads each file into a Document and
 * hands it to the caller's callback. The callback runs on pool threads, so up to poolsize calls
 * can overlap. Dispose drops the path list, after which Add and Run can no longer be used.
 */
using RaldaZa.Framework.Core.File;
using RaldaZa.Framework.Core.SmartThread;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace RaldaZa.QD2013.Model
{
    public class DocumentOpenPool : IDisposable
    {
        List<String> _tasks = null;
        /// <summary>
        /// 默认并行数
        /// </summary>
        readonly int poolsize;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DocumentOpenPool(int poolsize = 4)
        {
            _tasks = new List<string>();
            this.poolsize = poolsize;
        }

        /// <summary>
        /// 添加打开文件的工作，以后用
        /// </summary>
        /// <param name="path"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(string path)
        {
            this._tasks.Add(path);
        }

        /// <summary>
        /// 开启线程池根据传入的线程池的个数参数执行线程池
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Run(Action<String, Document> action, Action endAction, CancellationTokenSource cancellation, bool iswait)
        {
            SmartThreadPool smartThreadPool = new SmartThreadPool();
            smartThreadPool.Inuse = 0;
            // Setting both max and min to the same poolsize (4 by default) asks the pool for
            // exactly that many threads.
            smartThreadPool.SetMaxThreads(this.poolsize);
            smartThreadPool.SetMinThreads(this.poolsize);

            //开起多个线程根据传入的线程池的个数参数执行线程池
            foreach (var docpath in this._tasks)
            {
                smartThreadPool.QueueAction(new Action<String>((path) =>
                {
                    // The stream stays open until the callback returns and is then closed. The
                    // callback gets path.RemoveFrom() rather than the raw path.
                    using (var documentStreamFs = File.OpenRead(path))
                    {
                        File2DocumentModel document = new File2DocumentModel();

                        var doc = document.ReadDocument(documentStreamFs);
                        action(path.RemoveFrom(), doc);
                    }
                }), docpath);

                // Cancellation is checked only after each item is queued. On cancel the pool is
                // stopped and Run returns without calling endAction.
                if (cancellation.IsCancellationRequested)
                {
                    smartThreadPool.Stop();
                    return;
                }
            }
            // With iswait false, endAction runs right after queuing, while files may still be
            // loading.
            if (iswait) smartThreadPool.WaitForIdle();
            endAction();
        }
        #region IDisposable Support
        private bool disposedValue = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this._tasks = null;
                }

                disposedValue = true;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // 不要更改此代码。请将清理代码放入 Dispose(bool disposing) 中。
            Dispose(true);
        }
        #endregion
    }
}
