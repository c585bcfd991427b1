namespace QB.Core.Helpers
{
    /// <summary>
    /// 评标价计算式: the evaluated bid price is the bid total (TBZJ) less the amounts the tender
    /// sets aside, by which of them it names: 暂列金额 (ZLJ), 暂估价 (ZGJ), 甲供材料 (JGC).
    /// </summary>
    public static class EvabPatternHelper
    {
        /// <summary>暂估价, 暂列金额 and 甲供材料 set aside.</summary>
        public const string BzJss2 = "TBZJ-ZLJ-ZGJ-JGC";

        /// <summary>暂估价 set aside.</summary>
        public const string BzJss3 = "TBZJ-ZGJ";

        /// <summary>暂估价 and 甲供材料 set aside.</summary>
        public const string BzJss4 = "TBZJ-ZGJ-JGC";

        /// <summary>暂估价 and 暂列金额 set aside.</summary>
        public const string BzJss5 = "TBZJ-ZLJ-ZGJ";
    }

    /// <summary>
    /// Works out a calculation formula's text with the program's formula engine.
    /// </summary>
    public static class EvaluationManager
    {
        public static object Evaluate(string expression)
        {
            return new global::CalcEngine.CalcEngine().Evaluate(expression);
        }
    }
}
