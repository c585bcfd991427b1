/*
 * Holds the running results of one rule calculation: a CalcedInfo cache whose InfoItems are
 * matched by Code and whose OnValue is the running total, an inner stack, and the Rules being run.
 * Callers make one per rule, write with AddValue, FindOrCreate or AddCalcedItem, read with Find,
 * FindCalcedValue or DoOnVariable, and finish with Dispose, which clears both and drops the cache.
 * Built with a null rule table it has neither stack nor cache, so members that touch CacheInfos
 * throw NullReferenceException.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDBusiness;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GcZjZbApp.计算.Common
{
    /// <summary>
    /// 计算信息栈
    /// </summary>
    public class ZbCalcInfoStack : IDisposable
    {
        public const string CidFbxm = "分部分项";
        public const string CidCsxm = "措施";
        public const string CidQtxm = "其他";
        private Stack<CalcedInfo> _stack;
        private CalcedInfo _CacheInfos;
        private IEnumerable<ZbHlCalcRuleItem> _rules;

        /// <summary>
        /// 缓存信息
        /// </summary>
        public CalcedInfo CacheInfos
        {
            get => _CacheInfos; set => _CacheInfos = value;
        }

        public IEnumerable<ZbHlCalcRuleItem> Rules
        {
            get => _rules; set => _rules = value;
        }

        public ZbCalcInfoStack(ZbHlTotalRuleTable ruleTable)
        {
            if (ruleTable == null) return;
            _stack = new Stack<CalcedInfo>();
            CacheInfos = new CalcedInfo();
        }

        public void Dispose()
        {
            Clear(true);
            CacheInfos = null;
        }

        /// <summary>
        /// The inner stack becomes null only when it held items and isClearAll is true, so an empty
        /// stack survives Dispose; the cache is cleared in every case.
        /// </summary>
        public void Clear(bool isClearAll = false)
        {
            if ((_stack != null) && (_stack.Count > 0))
            {
                _stack.Clear();
                if (isClearAll == true)
                {
                    _stack = null;
                }
            }
            CacheInfos.Clear();
        }

        #region numeric  operation

        /// <summary>
        /// Replaces the cache's items and OnValue with those of calcedInfo; points are not copied.
        /// </summary>
        public void AssignInfo(ICalcedInfo calcedInfo)
        {
            CacheInfos.Clear();
            var cacheInfos = CacheInfos;
            cacheInfos.InfoItems.AddRange(calcedInfo.CalcedItems);
            cacheInfos.OnValue = calcedInfo.OnValue;
        }

        /// <summary>
        /// Returns a copy of the items and OnValue; points are copied only while the inner stack
        /// has entries.
        /// </summary>
        public ICalcedInfo CloneInfo(bool aDoIdents = false)
        {
            var infos = new CalcedInfo();
            if (_stack.Count > 0)
            {
                var envItem = CacheInfos;
                infos.InfoItems.AddRange(envItem.InfoItems);
                infos.OnValue = envItem.OnValue;
                foreach (JsPoint point in _CacheInfos.Points)
                {
                    infos.Points.Add(point);
                }
                return infos;
            }
            infos.InfoItems.AddRange(CacheInfos.InfoItems);
            infos.OnValue = CacheInfos.OnValue;
            return infos;
        }

        /// <summary>
        /// Moves only OnValue and stores no item. When GlobOptions.IsUrumqi is set and name
        /// contains lrSum, the value cached under name is subtracted and aValue is ignored: OnValue
        /// 50 with cached 10 gives 40. Otherwise aValue is added, so 50 plus 5 gives 55.
        /// </summary>
        public void AddCalcedItem(string name, string caption, double aValue, int aLx)
        {
            var num = FindCalcedValue(name);
            if (GlobOptions.IsUrumqi == true && name.Contains("lrSum"))
                _CacheInfos.OnValue -= num;
            else
            _CacheInfos.OnValue += aValue;
        }

        /// <summary>
        /// An empty cache reports every name as found with 0; once any item exists, an unknown name
        /// gives found false and 0.
        /// </summary>
        public void DoOnVariable(string name, out double value, out bool founded)
        {
            var flag = CacheInfos.InfoItems.Count == 0;
            if (flag)
            {
                value = 0;
                founded = true;
            }
            else
            {
                var item = Find(name);
                founded = (item != null);
                value = ((item == null) ? 0 : item.Value);
            }
        }

        /// <summary>
        /// 涉及到临时统计类变量,如lr,synqty等等
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public void AddValue(string name, double value)
        {
            // Overwrites rather than adds: calling AddValue("lr", 3) twice leaves 3, and the item
            // is created on first use.
            var item = FindOrCreate(name);
            var flag = item != null;
            if (flag)
            {
                item.Value = value;
            }
        }

        /// <summary>
        /// Scales each item and OnValue by aXs; e.g. 0.5 turns 200 into 100.
        /// </summary>
        public void ScaleInfo(double aXs)
        {
            var infos = CacheInfos;
            for (int i = 0; i < infos.InfoItems.Count; i++)
            {
                var index = i;
                var infoItem = infos.InfoItems[index];
                infoItem.Value *= aXs;
            }
            infos.OnValue *= aXs;
        }

        public double FindCalcedValue(string name)
        {
            double value = 0;
            ToFindCalcedValue(name, ref value);
            return value;
        }

        /// <summary>
        /// InfoItem.New runs on every call, but its item is appended only when no item with that
        /// Code exists.
        /// </summary>
        public InfoItem FindOrCreate(string name)
        {
            var envItem = InfoItem.New(name);
            var fee = Find(name);
            if (fee != null)
                return fee;
            CacheInfos.InfoItems.Add(fee = envItem);
            return fee;
        }

        public InfoItem Find(string name)
        {
            return (from c in CacheInfos.InfoItems
                    where (c.Code == name)
                    select c).FirstOrDefault();
        }

        /// <summary>
        /// Cid is mapped, QDBusiness.CidCsxm to 措施 and QDBusiness.CidFbxm to 分部分项, and any other
        /// value is kept; the item then takes the rule's fields, and JSJG overwrites any earlier
        /// Value.
        /// </summary>
        public InfoItem FindOrCreate(HlCalcRuleItem hlCalcRuleItem)
        {
            string cid = hlCalcRuleItem.Cid == QDBusiness.CidCsxm ? "措施" : hlCalcRuleItem.Cid;
            cid = hlCalcRuleItem.Cid == QDBusiness.CidFbxm ? "分部分项" : cid;
            var item = FindOrCreate(cid);
            item.ToComponyWith(hlCalcRuleItem);
            item.Value = hlCalcRuleItem.JSJG;
            return item;
        }

        public bool ToFindCalcedValue(string name, ref double value)
        {
            var item = Find(name);
            if (item == null) return false;
            value = item.Value;
            return true;
        }
        #endregion

        #region 格式化计算项

        public void PopInfo(double aXs = 1, bool isAddLinks = false)
        {
        }
        #endregion
    }

}
