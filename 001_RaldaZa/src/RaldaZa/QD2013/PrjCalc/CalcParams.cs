/*
 * Carries the switches for one project calculation run as event arguments, together with an
 * optional CancellationTokenSource that the run polls through ThrowIfCancellationRequested. Each
 * flag is a plain stored boolean, with no checks and no link between flags.
 */
using System;
using System.Threading;

namespace RaldaZa.QD2013.PrjCalc
{
    public class CalcParams : EventArgs
    {
        #region 参数
        /// <summary>
        /// 强制计算
        /// </summary>
        bool _IsForceCalc = false;
        /// <summary>
        /// Each flag from here to the locked-rate flag starts true, while force-calculation starts
        /// false. The total-price ignore flag and ReloadCalcRules default to false.
        /// </summary>
        bool _IsAutoAdjustSgfs = true;
        bool _IsAutoSynCalcYzgj = true;
        bool _IsAutoSynCalcZnzb = true;
        bool _IsAutoSynCalcJsZc = true;
        bool _IsAutoAdjustSgfsAndLocked = true;
        /// <summary>
        /// Null unless a caller sets it; while it is null, the cancellation check does nothing.
        /// </summary>
        CancellationTokenSource cancellationTokenSource = null;

        public bool 是否强制计算
        {
            get { return _IsForceCalc; }
            set { _IsForceCalc = value; }
        }

        public bool 是否自动调整安全文明施工费费率
        {
            get { return _IsAutoAdjustSgfs; }
            set
            {
                _IsAutoAdjustSgfs = value;
            }
        }

        public bool 是否同步计算预制构件
        {
            get { return _IsAutoSynCalcYzgj; }
            set { _IsAutoSynCalcYzgj = value; }
        }

        /// <summary>
        /// 是否同步自动汇总项
        /// </summary>
        public bool 是否同步自动汇总项
        {
            get { return _IsAutoSynCalcZnzb; }
            set { _IsAutoSynCalcZnzb = value; }
        }
        public bool 是否同步计算计算装材
        {
            get { return _IsAutoSynCalcJsZc; }
            set { _IsAutoSynCalcJsZc = value; }
        }
        /// <summary>
        /// 同时锁定并计算安全文明施工费费率
        /// </summary>
        public bool 是否锁定并自动调整安全文明施工费费率
        {
            get { return _IsAutoAdjustSgfsAndLocked; }
            set {
                _IsAutoAdjustSgfsAndLocked = value;
            }
        }

        /// <summary>
        /// Backing field for the flag below; it starts false because it has no initializer.
        /// </summary>
        private bool _IsIgnoreCalcAutoCorrectXsForTotalPrice;
        public bool 是否忽略文件调整导致工程总造价计算
        {
            get { return _IsIgnoreCalcAutoCorrectXsForTotalPrice; }
            set
            {
                _IsIgnoreCalcAutoCorrectXsForTotalPrice = value;
            }
        }

        public CancellationTokenSource CancellationTokenSource
        {
            get
            {
                return cancellationTokenSource;
            }

            set
            {
                cancellationTokenSource = value;
            }
        }

        /// <summary>
        /// 是否重新读取工程的计算规则（ProjectCalctor.ReadCalcRules；强制计算时总是读取）
        /// </summary>
        public bool ReloadCalcRules { get; set; }

        /// <summary>
        /// Stops the run (OperationCanceledException) once its cancellation was asked for.
        /// </summary>
        public void ThrowIfCancellationRequested()
        {
            // With no source the check passes straight through. The source is read again on every
            // call, so a source set during a run is honoured at the next check.
            if (cancellationTokenSource != null)
            {
                cancellationTokenSource.Token.ThrowIfCancellationRequested();
            }
        }
        #endregion
    }
}
