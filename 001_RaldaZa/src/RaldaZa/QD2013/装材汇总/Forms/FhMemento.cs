using System;

namespace RaldaZa.QD2013.装材汇总.Forms
{
    /// <summary>
    /// A numbered step of a batch change of 装材汇总 rows (批量修改); its undo changes nothing back.
    /// </summary>
    public class FhMemento : HistoryMemento
    {
        public FhMemento(IDocumentWorkspace workspace, long sno)
            : base("批量修改")
        {
            Workspace = workspace;
            Sno = sno;
        }

        public IDocumentWorkspace Workspace { get; private set; }

        /// <summary>
        /// The step's number (Ax.SNO when it was made).
        /// </summary>
        public long Sno { get; private set; }

        protected override IHistoryMemento OnUndo()
        {
            return null;
        }

        public override void FocusToElement(Action<object> focusAction)
        {
        }
    }

    /// <summary>
    /// The numbering of the batch-change steps.
    /// </summary>
    public static class Ax
    {
        private static long _sno;

        /// <summary>
        /// The next step number (each read gives a new one).
        /// </summary>
        public static long SNO
        {
            get { return System.Threading.Interlocked.Increment(ref _sno); }
        }
    }

    /// <summary>
    /// Reading the numbers typed in the 装材汇总 windows.
    /// </summary>
    public static class OperateUtility
    {
        /// <summary>
        /// The number the value stands for; 0 when it is none.
        /// </summary>
        public static double ObjToDouble(object value)
        {
            double result;
            return value != null && double.TryParse(value.ToString().Trim(), out result) ? result : 0.0;
        }
    }
}
