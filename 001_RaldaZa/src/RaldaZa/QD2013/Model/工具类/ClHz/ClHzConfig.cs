/*
 * Helpers for material summaries: money rounding, default settings, a per-city price-library
 * registry, price lookup by code, code sorting, filtering and ordering of summary rows, and unit
 * comparison. SimFy keeps libraries in one shared instance. DoPriceCtrl reads one library to
 * produce rows of code and price. The Unit methods split a unit text into a leading number and the
 * unit after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 材料汇总的金额与默认设置
    /// </summary>
    public static class ClConfigHelper
    {
        /// <summary> 金额保留的小数位 </summary>
        public const int MoneyDigits = 2;

        /// <summary>
        /// One shared instance with an empty ID, so changing it changes the default for every
        /// reader.
        /// </summary>
        private static readonly ZySbInfo _defaultZySb = new ZySbInfo();

        /// <summary>
        /// 金额按 MoneyDigits 位小数四舍五入（远离零）
        /// </summary>
        public static double ReCalcMoney(double money)
        {
            // Example: 1.125 becomes 1.13 and -1.125 becomes -1.13, because midpoints round away
            // from zero.
            return Math.Round(money, MoneyDigits, MidpointRounding.AwayFromZero);
        }

        /// <summary> 默认的主要材料设备表 </summary>
        public static ZySbInfo DefaultZySb
        {
            get { return _defaultZySb; }
        }
    }

    /// <summary>
    /// 主要材料设备表：ID 为其标识，空为未指定
    /// </summary>
    public class ZySbInfo
    {
        public string ID { get; set; } = string.Empty;
    }

    /// <summary>
    /// 材料汇总的默认设置
    /// </summary>
    public static class CutUtils
    {
        public static ClHzOption GetDefaultOption()
        {
            return new ClHzOption();
        }
    }

    /// <summary>
    /// 价格库：按城市（计算版本）登记的材料价格（每行“编码”“综合单价”）
    /// </summary>
    public class SimFy
    {
        /// <summary>
        /// GetDefault always returns this same instance.
        /// </summary>
        private static readonly SimFy _default = new SimFy();
        private readonly Dictionary<string, List<QObject>> _libs = new Dictionary<string, List<QObject>>();

        public static SimFy GetDefault()
        {
            return _default;
        }

        public void Register(string city, List<QObject> lib)
        {
            // A null city is filed under the empty string; registering a city again replaces its
            // library.
            _libs[city ?? string.Empty] = lib;
        }

        /// <summary>
        /// 该城市登记的价格库；没有时为 null
        /// </summary>
        public List<QObject> FjdPjxx(string city)
        {
            List<QObject> lib;
            return _libs.TryGetValue(city ?? string.Empty, out lib) ? lib : null;
        }
    }

    /// <summary>
    /// 材料价格控制：按“编码”在价格库中找价格
    /// </summary>
    public class ClMultiCtrlHelper
    {
        /// <summary>
        /// 每个在价格库中有同编码行的材料得到一行（“编码”及库中的“综合单价”），放入 dst；返回找到价格的行数
        /// </summary>
        public object DoPriceCtrl(List<QObject> src, List<QObject> lib, out List<QObject> dst)
        {
            dst = new List<QObject>();
            foreach (var item in src)
            {
                var code = Convert.ToString(item["编码"]);
                // Codes are compared as strings after Convert.ToString, so a null code reads as
                // "". The first matching library row wins, and materials without a match are left
                // out of dst.
                var price = lib.FirstOrDefault(p => Convert.ToString(p["编码"]) == code);
                if (price == null)
                    continue;
                var row = new QObject();
                row["编码"] = code;
                row["综合单价"] = Convert.ToString(price["综合单价"]);
                dst.Add(row);
            }
            return dst.Count;
        }
    }

    /// <summary>
    /// 汇总项的资源类别
    /// </summary>
    public enum ResourceType
    {
        人工,
        材料,
        机械,
        设备,
    }

    /// <summary>
    /// 汇总结果按材料编码再排序的方式：None 为保持原序
    /// </summary>
    public enum ClCodeSort
    {
        None,
        Asc,
        Desc,
    }

    public static class ClCodeSortExtensions
    {
        public static void ClCodeSort(this List<ClHzItem> list, ClCodeSort sort)
        {
            // None, or any other value, leaves the list unchanged. Ordinal order puts "A10" before
            // "A9" and a null ClCode first. List.Sort is not stable, so rows with equal codes may
            // change places.
            switch (sort)
            {
                case ClHz.ClCodeSort.Asc:
                    list.Sort((a, b) => string.CompareOrdinal(a.ClCode, b.ClCode));
                    break;
                case ClHz.ClCodeSort.Desc:
                    list.Sort((a, b) => string.CompareOrdinal(b.ClCode, a.ClCode));
                    break;
            }
        }

        /// <summary>
        /// 按过滤器、排序与分组取汇总项：过滤器不通过的项去掉；haveDistinct 时同一 HashCode 只留第一项；
        /// 有排序字段时按它排序（IsReverseOrder 倒序）
        /// </summary>
        public static IEnumerable<ClHzItem> FastSearchWordFilter(this ElementFinder<ClHzItem> finder, IEnumerable<ClHzItem> items,
            ElementFilter filter, OrderDescriptor order, bool haveGroupDescriptor, bool haveDistinct)
        {
            // A null filter lets every item through.
            var result = items.Where(p => filter == null || filter.PassesFilter(p));
            if (haveDistinct)
                result = result.GroupBy(p => p.HashCode).Select(g => g.First());
            if (order == null || order.IsDefaultOrder || order.OrderField == ClOrder.None)
                return result.ToList();
            Func<ClHzItem, object> key;
            switch (order.OrderField)
            {
                case ClOrder.Bh: key = p => p.BH; break;
                case ClOrder.Mc: key = p => p.MC; break;
                case ClOrder.Gg: key = p => p.GG; break;
                case ClOrder.Hj: key = p => p.HJ; break;
                case ClOrder.Description: key = p => p.GetPropertyValue(order.OrderString); break;
                default: key = p => p.BH; break;
            }
            // OrderBy is stable, so items with equal keys keep their filtered order. OrderField
            // values not listed above sort by BH.
            return (order.IsReverseOrder ? result.OrderByDescending(key) : result.OrderBy(key)).ToList();
        }
    }

    /// <summary>
    /// 计量单位的比较：去掉数量前缀的单位（“10m3”为“m3”），与大小写、空格无关的单位样式
    /// </summary>
    public static class Unit
    {
        public static string GetSingleUnitValue(string unit)
        {
            if (string.IsNullOrEmpty(unit))
                return string.Empty;
            var text = unit.Trim();
            int i = 0;
            // Skips leading digits and dots after trimming. Example: " 10m3 " gives "m3", "100"
            // gives "", "m3" stays "m3", and "1.5 kg" gives " kg".
            while (i < text.Length && (char.IsDigit(text[i]) || text[i] == '.'))
                i++;
            return text.Substring(i);
        }

        public static string GetSamePattern(string unit)
        {
            // Example: "10 M3" and "m3" both give "m3", so they count as the same unit.
            return GetSingleUnitValue(unit).Replace(" ", string.Empty).ToLowerInvariant();
        }

        /// <summary>
        /// 单位的数量前缀（“10m3”为 10）；没有前缀或前缀为 0 时为 1
        /// </summary>
        public static decimal GetUnitValue(string unit)
        {
            var text = (unit ?? string.Empty).Trim();
            // The prefix is the part GetSingleUnitValue stripped from the front. Both work on the
            // same trimmed text, so the lengths line up.
            var prefix = text.Substring(0, text.Length - GetSingleUnitValue(text).Length);
            decimal value;
            // Parsed with invariant culture, so the dot is the decimal separator. Example: "10m3"
            // gives 10 and "0.5t" gives 0.5, while "m3", "0m3" and "1.2.3m" all give 1.
            return decimal.TryParse(prefix, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) && value != 0 ? value : 1;
        }
    }
}
