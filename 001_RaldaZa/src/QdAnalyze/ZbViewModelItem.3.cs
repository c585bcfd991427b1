/*
 * A concrete item must supply all twelve members; only Formula, CumulativeQuantity and
 * ItemFeatures can be set. CumulativeQuantity is a string while Quantity, UnitPrice and TotalPrice
 * are doubles, and nothing here ties TotalPrice to Quantity times UnitPrice.
 */
namespace QdAnalyze
{
    /// <summary>
    /// 单子工程指标显示模型项.
    /// </summary>
    public abstract class ZbViewModelItem
    {
        public abstract string Code { get; }

        public abstract string Name { get; }

        public abstract string Unit { get; }

        public abstract string Category { get; }

        public abstract string Specification { get; }

        public abstract string Formula { get; set; }

        public abstract double TotalPrice { get; }

        public abstract double Quantity { get; }

        public abstract double UnitPrice { get; }

        public abstract string CumulativeQuantity { get; set; }

        public abstract string Path { get; }

        public abstract string ItemFeatures { get; set; }
    }
}
