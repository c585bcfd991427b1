/*
 * ProcessWaitDialog holds a ProgressForm and exposes show, close, caption and progress members.
 * Implementing IDisposable lets callers scope the dialog with a using block.
 */
using System;

namespace RaldaZa.ImportExcelHelpersV2
{
    public class ProcessWaitDialog : IDisposable
    {
        public ProcessWaitDialog()
        {
        }

        public ProcessWaitDialog(string caption)
        {
        }
        private ProgressForm _progressForm;
        public string Caption { get { return default(string); } set { } }
        public void Show()
        {
        }
        public void Close()
        {
        }
        public void SetProgress(int percent, string state)
        {
        }

        public void ResetProgress()
        {
        }

        public void Dispose()
        {
        }
    }
}
