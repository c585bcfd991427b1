using System;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// The bridge of the centralized pricing (集中组价) pages to the project: it logs their steps
    /// and recalculates the project.
    /// </summary>
    public class JSInvoke : IDisposable
    {
        public JSInvoke()
        {
        }

        /// <summary>
        /// A bridge that keeps the state the page handed it (the project's settings as text).
        /// </summary>
        public JSInvoke(string state)
        {
            State = state;
        }

        public string State { get; private set; }

        /// <summary>
        /// The workspace whose project the bridge works on.
        /// </summary>
        public IDocumentWorkspace Workspace { get; set; }

        /// <summary>
        /// The bridge of the page now shown (this one).
        /// </summary>
        public JSInvoke CurrentReport()
        {
            return this;
        }

        public void Invoke(Action<JSInvoke> action)
        {
            action(this);
        }

        /// <summary>
        /// Writes a step of the centralized pricing to the program's log.
        /// </summary>
        public void jjLog(string title, string text)
        {
            RaldaZa.Lib.LoggerFactory.ErrorLog.Info("[集中组价] " + title + (string.IsNullOrEmpty(text) ? "" : " " + text));
        }

        public void jjLog(string text)
        {
            jjLog(text, "");
        }

        public void JjLog(string title, string text)
        {
            jjLog(title, text);
        }

        /// <summary>
        /// The recalculation of the workspace's project.
        /// </summary>
        public CostCompute CxCostCompute
        {
            get { return new CostCompute(Workspace); }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Recalculates a workspace's project.
        /// </summary>
        public class CostCompute
        {
            private readonly IDocumentWorkspace _workspace;

            public CostCompute(IDocumentWorkspace workspace)
            {
                _workspace = workspace;
            }

            public void Compute()
            {
                if (_workspace != null && _workspace.Calcer != null)
                    _workspace.Calcer.CalcProject(true);
            }
        }
    }
}
