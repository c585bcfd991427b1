/*
 * Shows a modal wait dialog (WaitForm2) on a thread-pool thread, so the thread that created it
 * keeps working while it can still update or close the dialog. The constructor queues
 * LoadingProcess, which builds the form on the pool thread and blocks there in ShowDialog.
 * SetDescription, SetCaption and Close marshal their work onto that thread with Invoke, and Close
 * ends the dialog by setting DialogResult. Dispose sets _disposed before closing, and the form's
 * Shown handler checks it. The static Show instead runs a worker on the pool with a separate
 * WaitDialogChanger, then disposes the Wait2.
 */
using RaldaZa.Framework.Core.Base;
using RaldaZa.Framework.Core.WinForm.WaitForm;
using System;
using System.Threading;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
    public class Wait2 : IWaitDialogChanger,IDisposable
    {
        /// <summary>
        /// Created and owned by the pool thread running LoadingProcess. It stays null until that
        /// thread gets to it, and while it is null the setters and Close do nothing.
        /// </summary>
        WaitForm2 _loadingForm2;
        /// <summary>
        /// Created on the dialog thread and handed to the form through Tag. GetIsCanceled reads it
        /// and reports false until it exists.
        /// </summary>
        CancellationTokenSource _cancellation = null;
        /// <summary>
        /// Volatile because the caller's thread writes it in Dispose while the dialog thread reads
        /// it in the Shown handler.
        /// </summary>
        volatile bool _disposed = false;

        public Wait2() : this("", "", null)
        {
        }

        public Wait2(string description, string caption, IWin32Window owner = null)
        {
            // Pool threads are background threads, so a Wait2 can only be created on a foreground
            // thread such as the UI thread.
            if (Thread.CurrentThread.IsBackground)
            {
                throw new Exception("【后台线程】，禁止主动创建Wait提示框！");
            }

            Wait2Args args = new Wait2Args();
            args.Parent = owner;
            args.Text = description;
            args.Caption = caption;

            this.Show(args);
        }

        public void Show(Wait2Args args)
        {
            // The dialog gets its own pool thread, because ShowDialog blocks that thread until the
            // dialog closes.
            ThreadPool.QueueUserWorkItem((p) => this.LoadingProcess(p), args);
        }

        private object LoadingProcess(object args)
        {
            try
            {
                Wait2Args parameter = args as Wait2Args;
                // Because the form is created on this pool thread, calls from any other thread see
                // InvokeRequired and are marshalled here.
                this._loadingForm2 = new WaitForm2();
                this._loadingForm2.Parent = parameter.Parent;
                this._loadingForm2.Caption = parameter.Caption;
                this._loadingForm2.Text = parameter.Text;

                _cancellation = new CancellationTokenSource();
                this._loadingForm2.Tag = _cancellation;
                // A close requested before the form was shown is applied once it is shown.
                this._loadingForm2.Shown += (s, e) => { if (this._disposed) this.Close(); };
                // Blocks this pool thread in the dialog's message loop until Close sets
                // DialogResult.
                this._loadingForm2.ShowDialog();


                // Reached only after the dialog has closed, so the form is disposed on the thread
                // that created it.
                this._loadingForm2.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure in building or showing the form is only written to debug output, and
                // the pool thread then ends.
                System.Diagnostics.Debug.WriteLine(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Runs workerMethod on a pool thread and passes it a WaitDialogChanger built there, not
        /// this Wait2. The Wait2 dialog is disposed once the worker returns. If workerMethod
        /// throws, the using block still disposes the changer, but wait2.Dispose is not reached.
        /// </summary>
        public static void Show(Action<IWaitDialogChanger> workerMethod, string caption,string text="",IWin32Window owner=null)
        {
            Wait2 wait2 = new Wait2();
            // Called straight after the dialog's thread is queued: if the form has not been
            // created yet, this call and the next do nothing.
            wait2.SetCaption(caption);
            wait2.SetDescription(text);
            ThreadPool.QueueUserWorkItem((p) =>
            {
                using (WaitDialogChanger waitDialogChanger = new RaldaZa.Framework.Core.WaitDialogChanger(text,caption,owner))
                {
                    workerMethod(waitDialogChanger);

                    wait2.Dispose();
                }
            });
        }

        #region 接口实现
        public void SetDescription(string description)
        {
            if (this._loadingForm2 != null)
            {
                // Invoke blocks the calling thread until the dialog thread runs the call. The call
                // re-enters this method, where InvokeRequired is now false and the else branch
                // sets the text.
                if (this._loadingForm2.InvokeRequired)
                {
                    //创建调用线程执行的委托。
                    SetDescriptionInvoke handler = new SetDescriptionInvoke(this.SetDescription);
                    //激发委托。
                    this._loadingForm2.Invoke(handler, new object[] { description });
                }
                else
                {
                    this._loadingForm2.Text = description;
                }
            }
        }

        public void SetCaption(string caption)
        {
            if (this._loadingForm2 != null)
            {
                if (this._loadingForm2.InvokeRequired)
                {
                    //创建调用线程执行的委托。
                    SetCaptionInvoke handler = new SetCaptionInvoke(this.SetCaption);
                    //激发委托。
                    this._loadingForm2.Invoke(handler, new object[] { caption });
                }
                else
                {
                    this._loadingForm2.Caption = caption;
                }
            }
        }

        public void Close()
        {
            if (this._loadingForm2 != null)
            {
                // Invoke is synchronous, so Close returns only after the dialog thread has set
                // DialogResult.
                if (this._loadingForm2.InvokeRequired)
                {
                    //创建调用线程执行的委托。
                    CloseInvoke handler = new CloseInvoke(this.Close);
                    //激发委托。
                    this._loadingForm2.Invoke(handler);
                }
                else
                {
                    // Setting DialogResult on a modal form ends ShowDialog, which lets
                    // LoadingProcess go on to dispose the form.
                    this._loadingForm2.DialogResult = DialogResult.OK;
                }
            }
        }

        public void Dispose()
        {
            // The flag is set before Close so that, if the form is only shown later, the Shown
            // handler still closes it. A second Dispose skips Close.
            if (!this._disposed)
            {
                this._disposed = true;
                this.Close();
            }
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        public bool GetIsCanceled()
        {
            if (_cancellation == null) return false;
            return _cancellation.IsCancellationRequested;
        }
        #endregion

        public string WaitText { get; set; }

        /// <summary>
        /// For example, done = 5 sets WaitText to "已完成 5" ("5 completed") and shows it as the
        /// description.
        /// </summary>
        public void InvokeWaitText(int done)
        {
            WaitText = "已完成 " + done;
            SetDescription(WaitText);
        }

        /// <summary>
        /// A fresh default ParallelOptions per instance; the property is get-only, so callers can
        /// only change its members.
        /// </summary>
        public System.Threading.Tasks.ParallelOptions ParallelOptions { get; } = new System.Threading.Tasks.ParallelOptions();

        /// <summary>
        /// percent is ignored; only the text is stored and shown.
        /// </summary>
        public void ProgressChanged(string text, int percent)
        {
            WaitText = text;
            SetDescription(text);
        }

        public bool UserCanceled { get { return GetIsCanceled(); } }

        public void NextStep()
        {
            // Steps are not counted by this dialog: the next step's text comes with ProgressChanged.
        }
    }

    /// <summary>
    /// Carries the owner, caption and text from the constructor to LoadingProcess as the work
    /// item's state object.
    /// </summary>
    public class Wait2Args:EventArgs
    {        
        IWin32Window owner;
        public IWin32Window Parent
        {
            get { return owner; }
            set { owner = value; }
        }

        string caption;
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

    }
}
