using System;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// Shows the wait cursor while a batch runs (the texts tell how many rows wait and how many were
    /// set; the time is how long at most the batch is waited for).
    /// </summary>
    public sealed class cxToolWaitForm : IDisposable
    {
        private readonly RaldaZa.Framework.Core.WaitCursorChanger _cursor = new RaldaZa.Framework.Core.WaitCursorChanger();

        public cxToolWaitForm(int timeout, string waitText, string doneText)
        {
            WaitText = waitText;
            DoneText = doneText;
        }

        public string WaitText { get; private set; }

        public string DoneText { get; private set; }

        public void Dispose()
        {
            _cursor.Dispose();
        }
    }
}
