using System;
using System.Threading;
using System.Windows.Forms;
using RaldaZa.QD2013.Main;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The format of the figures a progress window shows; the window shows them as given.
    /// </summary>
    public class DataFormater
    {
    }

    /// <summary>
    /// A progress window around a step of work: Start shows it over the main window, runs the step
    /// (which may start a thread of its own and return), then the UI step, and closes it unless the
    /// work closes it itself (Do(Close) from its thread).
    /// </summary>
    public class CommonProgressFormPackage
    {
        private readonly AutoWaiter _waiter = new AutoWaiter();
        private ThreadStart _start;
        private Action _uiAction;
        private string _caption;
        private string _description;
        private bool _closedByWork;

        /// <param name="closedByWork">The work closes the window itself (Do(Close)).</param>
        /// <param name="start">The work.</param>
        /// <param name="uiAction">Runs on the caller's thread once the work has returned.</param>
        /// <param name="state">The window's caption.</param>
        /// <param name="caption">The text in the window.</param>
        /// <param name="description">The text under it.</param>
        /// <param name="progressText">The progress shown at the start.</param>
        /// <param name="finishText">The progress shown at the end.</param>
        /// <param name="canAbort">Whether the work may be stopped from the window.</param>
        /// <param name="tag">A value the work keeps with the window.</param>
        /// <param name="formater">The format of the figures.</param>
        public static CommonProgressFormPackage New(bool closedByWork, ThreadStart start, Action uiAction, string state,
            string caption, string description, string progressText, string finishText, bool canAbort, object tag,
            DataFormater formater)
        {
            return new CommonProgressFormPackage
            {
                _closedByWork = closedByWork,
                _start = start,
                _uiAction = uiAction,
                _caption = state,
                _description = caption + Environment.NewLine + description
            };
        }

        /// <param name="closedByWork">The work closes the window itself (Do(Close)).</param>
        /// <param name="start">The work.</param>
        /// <param name="caption">The text in the window.</param>
        /// <param name="description">The text under it.</param>
        /// <param name="progressText">The progress shown at the start.</param>
        /// <param name="finishText">The progress shown at the end.</param>
        /// <param name="canAbort">Whether the work may be stopped from the window.</param>
        public static CommonProgressFormPackage New(bool closedByWork, ThreadStart start, string caption, string description,
            string progressText, string finishText, bool canAbort)
        {
            return New(closedByWork, start, null, caption, caption, description, progressText, finishText, canAbort, null,
                new DataFormater());
        }

        public void Start()
        {
            _waiter.BeginWaiting(Global.AppWorkspace, _caption, _description, null);
            try
            {
                _start();
                if (_uiAction != null)
                {
                    _uiAction();
                }
            }
            finally
            {
                if (!_closedByWork)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Runs the action on the main window's thread (from the work's thread without waiting).
        /// </summary>
        public void Do(Action action)
        {
            Form main = Global.AppWorkspace;
            if (main != null && main.InvokeRequired)
            {
                main.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public void Close()
        {
            _waiter.EndWaiting();
        }
    }
}
