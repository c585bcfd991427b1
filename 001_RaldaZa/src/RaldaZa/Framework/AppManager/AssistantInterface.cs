using System;
using System.Threading;

namespace RaldaZa.Framework.AppManager
{
    public class AssistantInterface : IAssistantInterface
    {
        /// <summary>
        /// A failing action is written to the console and the next one still runs. A null slot is
        /// skipped.
        /// </summary>
        public void ExecuteAsync(Action[] todo, bool yesWhenExit)
        {
            var worker = new Thread(() =>
            {
                foreach (var action in todo)
                {
                    if (action == null)
                        continue;
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
            });
            worker.IsBackground = !yesWhenExit;
            worker.Start();
        }
    }
}
