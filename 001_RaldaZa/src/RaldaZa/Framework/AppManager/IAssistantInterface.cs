using System;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// Runs start-up work off the UI thread.
    /// </summary>
    public interface IAssistantInterface
    {
        /// <summary>
        /// Runs the actions in order on one worker thread and returns at once. With yesWhenExit
        /// the process waits for them on exit; otherwise the worker ends with the process.
        /// </summary>
        void ExecuteAsync(Action[] todo, bool yesWhenExit);
    }
}
