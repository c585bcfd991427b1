using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Which parts of a catalog's calculation are done (ProjectCalctor sets them as it walks the catalog): the
    /// material summaries (ClDl00, ClDl04, ClDl05, ClDl08), the variables gathered, the measure-fee rates and the
    /// construction-plan fee standard.
    /// </summary>
    [Serializable]
    public class CalcedFlag
    {
        public bool ClDl00 { get; set; }

        public bool ClDl04 { get; set; }

        public bool ClDl05 { get; set; }

        public bool ClDl08 { get; set; }

        /// <summary>
        /// 变量已汇总
        /// </summary>
        public bool CollectVarsCalced { get; set; }

        /// <summary>
        /// 措施费率已计算
        /// </summary>
        public bool CsFlCalced { get; set; }

        /// <summary>
        /// 施组费用标准已计算
        /// </summary>
        public bool FySfbzCalced { get; set; }

        /// <summary>
        /// Every part is done.
        /// </summary>
        public bool IsAllCalced()
        {
            return ClDl00 && ClDl04 && ClDl05 && ClDl08 && CollectVarsCalced && CsFlCalced && FySfbzCalced;
        }
    }
}
