using System.Collections.Generic;
namespace RaldaZa.QD2013.Model.Analyze
{
    public class PrepareCalcItem
    {
        public string Var { get; set; }
        public string Exp { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public string Caption { get; set; }
        public string ID { get; set; }
        public string Key { get; set; }
        public string MatchField { get; set; }
        public string SetGroup { get; set; }
        public string Value { get; set; }
        public string ZYLB { get; set; }
    }

    /// <summary>
    /// Same Var and Exp pair plus the result, kept as object.
    /// </summary>
    public class PrepareCalcedItem : PrepareCalcItem
    {
        public object Value { get; set; }
        public bool IsNext { get; set; }
        public string Name { get; set; }
        public string PreExp { get; set; }

        /// <summary>
        /// 分析结果缓存中的键
        /// </summary>
        public string Mark { get; set; }

        /// <summary>
        /// 接在本项之后计算的项（同一准备参数由 PreExp 和 Exp 拆成的两项）
        /// </summary>
        public PrepareCalcedItem Next { get; private set; }

        /// <summary>
        /// 把 next 接在本项之后，并标记它为后续项（IsNext）
        /// </summary>
        public void AddNext(PrepareCalcedItem next)
        {
            this.Next = next;
            if (next != null)
                next.IsNext = true;
        }

        /// <summary>
        /// The items the prepared value still waits on (CalcedItems; none when it was worked out).
        /// </summary>
        public PrepareCalcedItems Items { get; } = new PrepareCalcedItems();

        /// <summary>
        /// The prepared item's finder of values.
        /// </summary>
        public QdAnalzeFinder Finder { get; } = new QdAnalzeFinder(new List<QdAnalzeItem>());

        /// <summary>
        /// The configuration the prepared item comes from.
        /// </summary>
        public AnalzeConfig AnalzeConfig { get; set; } = new AnalzeConfig();

        /// <summary>
        /// Lets go of the value worked out and of the next item.
        /// </summary>
        public void Clean()
        {
            Value = null;
            Items.Clear();
        }
    }
}
