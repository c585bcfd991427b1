using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Runs changes to a document's values one at a time, so that an action never overlaps a
    /// calculation of the same document.
    /// </summary>
    public class DocumentCalcEngine
    {
        private readonly object sync = new object();

        /// <summary>
        /// Runs action while no other safe action or calculation of the document runs; a call
        /// made from inside one runs at once.
        /// </summary>
        public void ExeActionBySafeCalc(Action action)
        {
            if (action == null)
            {
                return;
            }
            lock (this.sync)
            {
                action();
            }
        }
    }
}
