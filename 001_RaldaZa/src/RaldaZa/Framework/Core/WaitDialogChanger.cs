/*
 * Shows a non-modal WaitDialogForm from the constructing thread, for the lifetime of a job.
 * SetDescription and SetCaption marshal their work onto the form's thread with a blocking Invoke
 * when needed. ProgressChanged uses BeginInvoke in that case, so callers on other threads do not
 * wait. Close and Dispose both close the form. GetIsCanceled always returns false, so a worker
 * handed this changer never sees a cancel.
 */
using System;
using System.Windows.Forms;
using RaldaZa.Framework.Core.WinForm.WaitForm;
using RaldaZa.Framework.Core.Base;
using System.Diagnostics.CodeAnalysis;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 等待窗口类,实现一个任务执行后的等待过程.
    /// </summary>
    [SuppressMessage("RuleNameAttribute.RuleId", "RuleCategory")]
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "BUG")]
    public sealed class WaitDialogChanger : IWaitDialogChanger, IDisposable
    {
        /// <summary>
        /// Set in the constructor and never cleared, so after Close the field still refers to the
        /// closed form.
        /// </summary>
        WaitDialogForm waitDialogForm;
        public WaitDialogChanger(string description,string caption, IWin32Window owner = null)
        {
            waitDialogForm = new WaitDialogForm();
            waitDialogForm.Parent = owner;
            waitDialogForm.Caption = caption;
            waitDialogForm.Text = description;
            // Show is non-modal and returns at once; the form belongs to the thread that ran this
            // constructor.
            waitDialogForm.Show();

        }

        public void SetDescription(string description)
        {
            if (this.waitDialogForm != null)
            {
                // Invoke blocks the caller until the form's thread re-enters this method, which
                // then takes the else branch.
                if (this.waitDialogForm.InvokeRequired)
                {
                    //创建调用线程执行的委托。
                    SetDescriptionInvoke handler = new SetDescriptionInvoke(this.SetDescription);
                    //激发委托。
                    this.waitDialogForm.Invoke(handler, new object[] { description });
                }
                else
                {
                    this.waitDialogForm.Text = description;
                }
            }
        }

        public void SetCaption(string caption)
        {
            if (this.waitDialogForm != null)
            {
                if (this.waitDialogForm.InvokeRequired)
                {
                    //创建调用线程执行的委托。
                    SetCaptionInvoke handler = new SetCaptionInvoke(this.SetCaption);
                    //激发委托。
                    this.waitDialogForm.Invoke(handler, new object[] { caption });
                }
                else
                {
                    this.waitDialogForm.Caption = caption;
                }
            }
        }

        /// <summary>
        /// Closing and disposing are the same operation here, and calling either again repeats
        /// CloseForm on the same form.
        /// </summary>
        public void Close()
        {
            this.Dispose();
        }
        
        public void Dispose()
        {
            this.CloseForm();
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        public string WaitText { get; set; }

        /// <summary>
        /// For example, done = 12 shows "已完成 12" ("12 completed").
        /// </summary>
        public void InvokeWaitText(int done)
        {
            WaitText = "已完成 " + done;
            SetDescription(WaitText);
        }

        public System.Threading.Tasks.ParallelOptions ParallelOptions { get; } = new System.Threading.Tasks.ParallelOptions();

        /// <summary>
        /// percent is ignored; WaitText is updated on the calling thread before the description is
        /// set or queued.
        /// </summary>
        public void ProgressChanged(string text, int percent)
        {
            WaitText = text;
            // Parts of a job run on other threads: their progress is shown without waiting for the form.
            if (this.waitDialogForm != null && this.waitDialogForm.InvokeRequired)
                this.waitDialogForm.BeginInvoke(new SetDescriptionInvoke(this.SetDescription), new object[] { text });
            else
                SetDescription(text);
        }

        public bool UserCanceled { get { return GetIsCanceled(); } }

        public void NextStep()
        {
            // Steps are not counted by this dialog: the next step's text comes with ProgressChanged.
        }

        /// <summary>
        /// There is no cancel path here, so UserCanceled is also always false.
        /// </summary>
        public bool GetIsCanceled()
        {
            return false;
        }

        /// <summary>
        /// Closing a form shown with Show also disposes it; the form's finalizer is then
        /// suppressed.
        /// </summary>
        private void CloseForm()
        {
            if (this.waitDialogForm != null)
            {
                waitDialogForm.Close();
                GC.SuppressFinalize(waitDialogForm);
            }

        }

    }
}
