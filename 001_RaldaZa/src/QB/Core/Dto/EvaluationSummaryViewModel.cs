using QB.Core.DataModels;
using System;
using System.Collections.Generic;

namespace QB.Core.Dto
{
    /// <summary>
    /// 答辩数据视图
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class EvaluationSummaryViewModel
    {
        /// <summary>
        /// 外部投标方集合
        /// </summary>
        public List<Model.Bidder> Bidders { get; set; }

        /// <summary>
        /// 各个投标方的偏差率
        /// </summary>
        public IEnumerable<EvaluationResult> Results { get; set; }

        /// <summary>
        /// 是否封标
        /// </summary>
        public bool isbreak { get; set; }
    }
}
