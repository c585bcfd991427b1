/*
 * Keeps the materials summary's shared data and the per-element scratch state used while it is
 * calculated. ClHzBLL is one process-wide instance holding provisional materials and summary rows
 * in dictionaries. ElementTempTag carries split quantities and a set of detected sources.
 * ElementTempExtensions attaches one scratch object of each type to an element without keeping the
 * element alive.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 材料汇总的业务数据（一份）：单位工程的暂估材料，以及按材料 ID 取的汇总材料行
    /// </summary>
    public class ClHzBLL
    {
        /// <summary>
        /// Created once, when the class is first used, and every caller shares the same two
        /// dictionaries.
        /// </summary>
        private static readonly ClHzBLL _singleInstance = new ClHzBLL();

        public static ClHzBLL SingleInstance
        {
            get { return _singleInstance; }
        }

        /// <summary>
        /// 单位工程的暂估材料，按编号；清单材料（QDCL）也在其中
        /// </summary>
        public Dictionary<string, object> DwgsZgys { get; } = new Dictionary<string, object>();

        /// <summary>
        /// 汇总材料行，按材料 ID
        /// </summary>
        public Dictionary<string, ClHzItem> ClHzItems { get; } = new Dictionary<string, ClHzItem>();

        /// <summary>
        /// 计算时分摊给一个元素的材料（items 为 null 时没有）
        /// </summary>
        public class CalcTemps
        {
            public List<object> items;
        }

        /// <summary>
        /// 计算时分摊给一个元素的清单材料（items 为 null 时没有）
        /// </summary>
        public class QDCLCalcTemps
        {
            public List<object> items;
        }
    }

    /// <summary>
    /// 清单材料：清单中直接列出的材料
    /// </summary>
    public class QDCL
    {
        public string BH { get; set; }
        public string MC { get; set; }
        public string GG { get; set; }
        public string DW { get; set; }
        public double SL { get; set; }
        public double DJ { get; set; }
    }

    /// <summary>
    /// 计算中留在元素上的临时值：分摊的用量与合计、是否已计算，以及已检出的来源（TryRemoveDetected 取走）
    /// </summary>
    public class ElementTempTag
    {
        /// <summary>
        /// Every access locks the set, so calls from different threads do not interleave inside it.
        /// </summary>
        private readonly HashSet<object> _detected = new HashSet<object>();

        public double fenTanYl { get; set; }
        public double fenTanHj { get; set; }
        public bool IsCalc { get; set; }

        /// <summary>
        /// 记下一个已检出的来源
        /// </summary>
        public void AddDetected(object detectResult)
        {
            lock (_detected)
            {
                _detected.Add(detectResult);
            }
        }

        /// <summary>
        /// 来源已检出过时取走它并返回 true，否则返回 false
        /// </summary>
        public bool TryRemoveDetected(object detectResult)
        {
            lock (_detected)
            {
                // Remove returns false when the source was never added or has already been taken,
                // so each detected source can be taken at most once.
                return _detected.Remove(detectResult);
            }
        }
    }

    /// <summary>
    /// 元素的临时数据：每个元素每种 T 一份，第一次取时建立
    /// </summary>
    public static class ElementTempExtensions
    {
        /// <summary>
        /// Keyed weakly on the element, so an element's scratch dictionary goes away with it and
        /// the table never keeps an element alive.
        /// </summary>
        private static readonly ConditionalWeakTable<Element, Dictionary<Type, object>> _temps
            = new ConditionalWeakTable<Element, Dictionary<Type, object>>();

        public static T GetTempElements<T>(this Element element) where T : class, new()
        {
            // GetOrCreateValue gives every caller the same dictionary for an element, and locking
            // that dictionary makes the check-and-create for each type happen once.
            var dic = _temps.GetOrCreateValue(element);
            lock (dic)
            {
                object value;
                if (!dic.TryGetValue(typeof(T), out value))
                {
                    // The first call for an element and T creates the T; later calls return that
                    // same instance, so changes made through it persist.
                    dic[typeof(T)] = value = new T();
                }
                return (T)value;
            }
        }
    }
}
