/*
 * A serializable holder whose single read-write flag records the outcome of a non-competitive fee
 * comparison.
 */
using System;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 非竞争性费用差异对比结果
    /// </summary>
    [Serializable]
    public class NonCompeteFeeCompareResult
    {
        private bool _isValid;

        /// <summary>
        /// 是否有差异
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }
    }
}
