using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 统计值: one calculated value with the formula it came from, as the 建设工程造价数据 export writes it.
    /// </summary>
    public class FyStatValue
    {
        public double Value { get; set; }

        public string 计算公式 { get; set; }

        /// <summary>
        /// The value as text, invariant ("12.5").
        /// </summary>
        public string DoubleToStr()
        {
            return Value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The values by name; a name given twice keeps its last value.
        /// </summary>
        public static Dictionary<string, FyStatValue> Of(IEnumerable<IInfoItem> items)
        {
            var values = new Dictionary<string, FyStatValue>();
            foreach (IInfoItem item in items.Where(t => t != null && !string.IsNullOrEmpty(t.Name)))
                values[item.Name] = new FyStatValue { Value = item.Value, 计算公式 = item.Caption };
            return values;
        }

        /// <summary>
        /// The rows of the combined unit-price table and of the other tables, in that order.
        /// </summary>
        public static List<FyItem> ItemsOf(FyTable zhFy, IEnumerable<FyTable> fys)
        {
            return new[] { zhFy }.Concat(fys ?? Enumerable.Empty<FyTable>()).Where(t => t != null).SelectMany(t => t.Items).ToList();
        }
    }
}
