/*
 * Serves as the caller-facing entry point for the wait form. Each static Show overload builds a
 * new instance and calls the private Show, which stores the worker and arguments, creates a
 * PleaseWaitForm and passes it the caption, description and image. The instance methods forward
 * each call to that form, and PleaseWaitWindowEventArgs forwards to them, so a worker can update
 * the window it runs under. When no non-null argument is given, the private Show runs the worker
 * itself and then closes the form; the form's OnShown also reads MWorkerMethod. Show returns what
 * the form's DoWork returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core.WinForm.WaitForm
{
    public sealed class PleaseWaitWindow : IDisposable, IPleaseWait
    {
        /// <summary>
        /// The forms use this constant as the caption text when they are shown.
        /// </summary>
        public const string PleaseWaitDefaultMessage = "Please wait ...";
        /// <summary>
        /// Typed as the base form so the forwarding methods suit either form class, though the
        /// private Show always creates a PleaseWaitForm.
        /// </summary>
        private PleaseWaitBaseForm _mGui;
        /// <summary>
        /// Makes a repeated Dispose a no-op.
        /// </summary>
        private bool _mBlnDisposeHasBeenCalled;

        /// <summary>
        /// Internal so the forms in this assembly can read it in OnShown and start the worker.
        /// </summary>
        internal EventHandler<PleaseWaitWindowEventArgs> MWorkerMethod;
        internal List<object> MArgs;

        internal delegate void MethodInvokerDelegate<T>(T parameter1);

        /// <summary>
        /// Private, so instances come only from the static Show overloads.
        /// </summary>
        private PleaseWaitWindow()
        {
        }

        public static object Show(EventHandler<PleaseWaitWindowEventArgs> pWorkerMethod,bool pWaitToClose)
        {
            // Uses the standard caption and passes no description, image or arguments.
            return new PleaseWaitWindow().Show(pWorkerMethod, "Please wait ...", null, pWaitToClose, null, null);
        }

        public static object Show(EventHandler<PleaseWaitWindowEventArgs> pWorkerMethod, string pPleaseWaitTitle, string pPleaseWaitDescription,bool pWaitToClose)
        {
            return new PleaseWaitWindow().Show(pWorkerMethod, pPleaseWaitTitle, pPleaseWaitDescription, pWaitToClose, null, null);
        }

        public static object Show(EventHandler<PleaseWaitWindowEventArgs> pWorkerMethod, string pPleaseWaitTitle, string pPleaseWaitDescription, Image pNewImage, bool pWaitToClose)
        {
            return new PleaseWaitWindow().Show(pWorkerMethod, pPleaseWaitTitle, pPleaseWaitDescription, pWaitToClose, pNewImage, null);
        }

        /// <summary>
        /// 显示加载界面
        /// </summary>
        /// <param name="pWorkerMethod">线程方法</param>
        /// <param name="pPleaseWaitTitle">显示标题</param>
        /// <param name="pDescription">显示描述</param>
        /// <param name="pWaitToClose">是否等待线程完成</param>
        /// <param name="pNewImage">加载图片</param>
        /// <param name="args">线程参数</param>
        /// <returns></returns>
        public static object Show(EventHandler<PleaseWaitWindowEventArgs> pWorkerMethod, string pPleaseWaitTitle, string pDescription,bool pWaitToClose, Image pNewImage, params object[] args)
        {
            // A null params array stays null, and any other array is copied into a list. Example:
            // Show(w, "t", "d", false, null) passes an empty array, which gives an empty list and
            // a count of 0, so the worker runs.
            return new PleaseWaitWindow().Show(pWorkerMethod, pPleaseWaitTitle, pDescription,pWaitToClose, pNewImage, args == null ? null : new List<object>(args));
        }

        /// <summary>
        /// These forwarders need _mGui, which only the private Show sets.
        /// </summary>
        public void SetCaption(string pMessage)
        {
            _mGui.SetCaption(pMessage);
        }

        public void SetDescription(string pDescription)
        {
            _mGui.SetDescription(pDescription);
        }
        
        public void AppendDescription(string pAdditionalDescription, bool addLine = true)
        {
            _mGui.AppendDescription(pAdditionalDescription, addLine);
        }

        public void SetProgressValue(int pValue)
        {
            _mGui.SetProgressValue(pValue);
        }

        public void SetPleaseWaitImage(Image pNewImage)
        {
            _mGui.SetPleaseWaitImage(pNewImage);
        }

        public void SetTimer()
        {
            _mGui.SetTimer();
        }

        public void SetFlatStyle()
        {
            _mGui.SetFlatStyle();
        }

        public void Cancel()
        {
            _mGui.Cancel();
        }

        private object Show(EventHandler<PleaseWaitWindowEventArgs> pWorkerMethod, string pPleaseWaitTitle, string pDescription, bool pWaitToClose, Image pNewImage, List<object> args)
        {
            MWorkerMethod = pWorkerMethod;
            MArgs = args;

            // Example: "   " and "" both become null, while " ab " passes here and is trimmed
            // below.
            if (pDescription != null && String.IsNullOrEmpty(pDescription.Trim()))
            {
                pDescription = null;
            }

            var Gui = new PleaseWaitForm(this, pWaitToClose);
            
            _mGui = Gui;
            
            Gui.MaximizeBox = false;
            Gui.MinimizeBox = false;

            // The form's setters act only once its handle exists; otherwise they do nothing.
            Gui.SetCaption(pPleaseWaitTitle);

            if (pDescription != null && pDescription.Trim().Length > 0)
            {
                Gui.SetDescription(pDescription.Trim());
            }

            if (pNewImage != null)
            {
                Gui.SetPleaseWaitImage(pNewImage);
            }

            // Counts only non-null arguments: { null, 5 } gives 1, which skips the worker block
            // below.
            System.Collections.IEnumerable ienumerable = args;

            int count = 0;
            if (ienumerable != null)
            {
                foreach (var arg in ienumerable)
                {
                    if (arg != null)
                    {
                        count++;
                    }
                }
            }


            // With no non-null argument the worker runs here; with any, the block is skipped and
            // only DoWork's value comes back.
            if (count < 1)
            {
                if (pWorkerMethod != null)
                {
                    // Example: a bar at 99 gives (99 + 1) % 100 = 0, and a bar at 0 gives 1.
                    // Before the handle exists the read gives 0 and the write is skipped.
                    Gui.SetProgressValue((Gui.GetProgressBarValue() + 1) % 100);

                    // False queues the worker and returns at once; true runs it on the calling
                    // thread, so Show returns only after the worker has finished and Close has
                    // been called.
                    if (!pWaitToClose)
                    {
                        System.Threading.ThreadPool.QueueUserWorkItem(
                            new System.Threading.WaitCallback((obj) =>
                            {
                                try
                                {
                                    pWorkerMethod(null, new PleaseWaitWindowEventArgs(this));
                                }
                                catch(Exception ex)
                                {
                                    // Exceptions are traced and swallowed, so the caller of Show
                                    // never sees them.
                                    System.Diagnostics.Trace.WriteLine(ex.ToString());
                                }
                                finally
                                {
                                    Gui.Close();
                                }
                            })
                        );
                    }
                    else
                    {
                        try
                        {
                            pWorkerMethod(null, new PleaseWaitWindowEventArgs(this));
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.WriteLine(ex.ToString());
                        }
                        finally
                        {
                            Gui.Close();
                        }
                    }
                }

            }

            // _mGui has just been set to a PleaseWaitForm, so this branch is taken and the result
            // is DoWork's null.
            if (_mGui is WaitForm.PleaseWaitForm)
            {
                return ((WaitForm.PleaseWaitForm)_mGui).DoWork();
            }
            return null;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only sets the flag; the form is neither closed nor disposed here, and a second call
        /// returns at once.
        /// </summary>
        public void Dispose(bool disposing)
        {
            if (this._mBlnDisposeHasBeenCalled)
                return;

            this._mBlnDisposeHasBeenCalled = true;
        }
    }
}
