/*
 * Lookup tables for calculation: per-specialty fee-item templates keyed by specialty name, plus
 * the list of items taking part in totals. They are reached through the static CurCalcDataDicItem,
 * which all callers share. Lookups return null rather than throwing when a key is missing.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 一个专业（土建、电气、安装……）的计算数据：该专业的费用项模板
    /// </summary>
    public class CalcDataDic
    {
        public CalcDataDic(string zy)
        {
            Zy = zy;
        }

        public string Zy { get; private set; }

        public List<FyItem> FyItems { get; } = new List<FyItem>();

        /// <summary>
        /// 名称（MC）为 mc 的第一个费用项；没有时为 null
        /// </summary>
        public FyItem GetFyItem(string mc)
        {
            // The comparison is exact and case-sensitive, and items after the first match are
            // never returned.
            return FyItems.FirstOrDefault(p => p.MC == mc);
        }
    }

    /// <summary>
    /// 当前工程的计算数据：各专业的计算数据（按专业名）及参与汇总的全部项目（GCModel）
    /// </summary>
    public class CalcDataDicItem
    {
        public Dictionary<string, CalcDataDic> SzyDataDics { get; } = new Dictionary<string, CalcDataDic>();

        public CalcDataModel GCModel { get; } = new CalcDataModel();

        /// <summary>
        /// 专业 zy 的计算数据；没有时为 null
        /// </summary>
        public CalcDataDic GetSZYDataDic(string zy)
        {
            CalcDataDic dic;
            // The null check is needed because Dictionary.TryGetValue throws on a null key.
            return zy != null && SzyDataDics.TryGetValue(zy, out dic) ? dic : null;
        }

        /// <summary>
        /// 专业 zy 中名称为 mc 的费用项；没有时为 null
        /// </summary>
        public FyItem GetFyItem(string mc, string zy)
        {
            var dic = GetSZYDataDic(zy);
            return dic == null ? null : dic.GetFyItem(mc);
        }
    }

    /// <summary>
    /// 参与汇总的工程项目
    /// </summary>
    public class CalcDataModel
    {
        public List<XmItem> GlobalXms { get; } = new List<XmItem>();

        /// <summary>
        /// Returns the live list, so changes a caller makes also change GlobalXms.
        /// </summary>
        public List<XmItem> SGetXmGlobal()
        {
            return GlobalXms;
        }
    }

    /// <summary>
    /// 当前的计算数据（估算汇总按它取费用项模板）
    /// </summary>
    public static class CalcDataDicFactory
    {
        /// <summary>
        /// One static instance serves the whole process, so replacing it affects every later
        /// lookup.
        /// </summary>
        public static CalcDataDicItem CurCalcDataDicItem { get; set; } = new CalcDataDicItem();
    }

    /// <summary>
    /// 自定义工程目录的费用表（BGTbl）：自定义目录先在其中按名称找费用项
    /// </summary>
    public static class CustomCatalogTab
    {
        /// <summary>
        /// Starts as an empty table with an empty FyList, so lookups always have a list to search.
        /// </summary>
        public static FyTable BGTbl { get; set; } = new FyTable { FyItems = new FyList() };
    }
}
