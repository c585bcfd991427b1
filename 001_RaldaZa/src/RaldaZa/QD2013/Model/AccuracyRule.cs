/*
 * Holds one precision rule as a value plus a tree of named sub-rules, with a lookup cache keyed by
 * name that is built lazily over the sub-rule list. Cover merges another rule tree into this one
 * by raising values, walking both trees in step through the cache. It reports whether anything
 * changed so callers can mark a save. Add and Remove edit only the list, so key lookups show those
 * edits only after ResetAche, which drops the cache here and in every sub-rule recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 计算精度规则
    /// </summary>
    /// 此类的方法内，不要写异常处理代码
    [Serializable]
    public class AccuracyRule : Element
    {
        public AccuracyRule(object owner)
            : base(owner)
        { 
        }

        public AccuracyRule()
        { 
        }

        /// <summary>
        /// 精度
        /// </summary>
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
        private int _value;

        /// <summary>
        /// 子规则
        /// </summary>
        public ElementList<AccuracyRule> AccuracyRules
        {
            get { return _accuracyRules; }
            set { _accuracyRules = value; }
        }
        private ElementList<AccuracyRule> _accuracyRules = new ElementList<AccuracyRule>();

        /// <summary>
        /// 根据key获取子规则
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public AccuracyRule GetAccuracyRuleByKey(string key)
        {
            return AcheRules.ContainsKey(key) ? AcheRules[key] : null;
        }

        /// <summary>
        /// 是否匹配规则
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool IsMatchRule(string key)
        {
            // A null or empty key counts as a match, so a caller with no key is treated as
            // matching every rule.
            return string.IsNullOrEmpty(key) || 
                AcheRules.ContainsKey(key);
        }

        /// <summary>
        /// 缓存
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, AccuracyRule> AcheRules
        {
            get
            {
                if (_acheRules == null)
                {
                    _acheRules = new Dictionary<string, AccuracyRule>();
                }

                // The cache is filled once, and later list changes are not picked up until
                // ResetAche clears _loadAche. If two sub-rules share a Name, the later one in the
                // list wins because the indexer overwrites the earlier one.
                if (!_loadAche)
                {
                    foreach (var item in AccuracyRules)
                    {
                        _acheRules[item.Name] = item;
                    }

                    _loadAche = true;
                }

                return _acheRules;
            }
        }
        /// <summary>
        /// The cache fields are NonSerialized and the property is XmlIgnore, so a deserialized rule
        /// starts with a null cache and rebuilds it on first access.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, AccuracyRule> _acheRules;
        [NonSerialized]
        private bool _loadAche = false;

        /// <summary>
        /// 该精度根据另外一个规则覆盖
        /// </summary>
        /// <param name="ruleto"></param>
        public bool Cover(AccuracyRule ruleto)
        {
            if (ruleto == null)
                return false;

            bool needSave = false;
            // Values only rise. With this rule at 2 and ruleto at 4, the value becomes 4 and
            // needSave is true; with ruleto at 1, it stays 2.
            if (ruleto.Value > Value)
            {
                Value = ruleto.Value;
                needSave = true;
            }

            //子规则覆盖
            foreach (var item in ruleto.AccuracyRules)
            {
                // Sub-rules are paired by Name. One that exists only in ruleto is skipped, not
                // added, so Cover never grows the tree.
                var rule = GetAccuracyRuleByKey(item.Name);
                if (rule != null)
                {
                    if (rule.Cover(item))
                        needSave = true;
                }
            }

            return needSave;
        }

        /// <summary>
        /// 重新设置缓存
        /// </summary>
        public void ResetAche()
        {
            _loadAche = false;
            _acheRules = null;
            foreach (var item in AccuracyRules)
            {
                item.ResetAche();
            }
        }

        /// <summary>
        /// 添加新规则
        /// </summary>
        /// <returns></returns>
        public AccuracyRule Add()
        {
            // The new rule shares this rule's Owner and gets the first free generated name; the
            // name-keyed cache is not updated here.
            var rule = new AccuracyRule(Owner);
            rule.Name = GenNewName();
            AccuracyRules.Add(rule);
            return rule;
        }

        /// <summary>
        /// 移除规则
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Remove(AccuracyRule item)
        {
            // Returns false and changes nothing when item is not in the list.
            var index = AccuracyRules.IndexOf(item);
            if (index >= 0)
            {
                AccuracyRules.RemoveAt(index);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 生成新规则名称
        /// </summary>
        /// <returns></returns>
        private string GenNewName()
        {
            int i = 1;
            string name = string.Empty;
            // Tries 规则1, 规则2 and so on, and stops at the first name no sub-rule has. With 规则1 and
            // 规则3 present, the result is 规则2.
            while (name == string.Empty)
            {
                name = string.Format("规则{0}", i++);
                if (AccuracyRules.Any(x => x.Name == name))
                    name = string.Empty;
            }
            return name;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string Key { get; set; }

        /// <summary>
        /// The setting row kind the rule is the default of (a setting row's 缺省精度信息).
        /// </summary>
        public RaldaZa.UIControl.CxEnumType.CostItemManageType CostItemManageType { get; set; }
	}
}
