/*
 * Gives the worker a narrow view of its PleaseWaitWindow: each method forwards unchanged to the
 * window, which forwards to its form, and Result holds a value the worker can set.
 */
using System;

namespace RaldaZa.Framework.Core.WinForm.WaitForm
{
    public class PleaseWaitWindowEventArgs : EventArgs, IPleaseWait
    {
        private PleaseWaitWindow _mWindow;
        /// <summary>
        /// The worker sets this through Result; Show does not return it and returns DoWork's value
        /// instead.
        /// </summary>
        private object _mResult;

        public PleaseWaitWindowEventArgs(PleaseWaitWindow pGui)
            : base()
        {
            _mWindow = pGui;
            _mResult = null;
        }

        public object Result
        {
            get { return _mResult; }
            set { _mResult = value; }
        }

        public void SetCaption(string pMessage)
        {
            _mWindow.SetCaption(pMessage);
        }

        public void SetDescription(string pDescription)
        {
            _mWindow.SetDescription(pDescription);
        }

        public void AppendDescription(string pAdditionalDescription, bool addLine = true)
        {
            _mWindow.AppendDescription(pAdditionalDescription, addLine);
        }

        public void SetProgressValue(int pValue)
        {
            _mWindow.SetProgressValue(pValue);
        }

        public void Cancel()
        {
            _mWindow.Cancel();
        }

        public void SetTimer()
        {
            _mWindow.SetTimer();
        }

        public void SetFlatStyle()
        {
            _mWindow.SetFlatStyle();
        }
    }
}
