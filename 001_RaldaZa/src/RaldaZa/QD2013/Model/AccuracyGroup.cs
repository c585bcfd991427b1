using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;



namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 最小进位规则集，对应一个精度类
    /// </summary>
    [Serializable]
    public class AccuracyGroup : Element
    {
        public AccuracyGroup(object owner)
            : base(owner)
        {
        }

        public AccuracyGroup()
            : base()
        {
        }
        /// <summary>
        /// Not serialized, so after deserialization it is null and is rebuilt on first read.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, AccuracyRule> _acheRules;
        [NonSerialized]
        private bool _loadAche = false;
        /// <summary>
        /// SG_使用
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, AccuracyRule> AcheRules
        {
            // Built once from AccuracyRules, which must be set before the first read. When keys
            // repeat, the first rule is kept. Later edits to AccuracyRules show here only after
            // ResetAche.
            get
            {
                if (_acheRules == null)
                {
                    _acheRules = new Dictionary<string, AccuracyRule>();
                    foreach (AccuracyRule rule in AccuracyRules)
                    {
                        if (!_acheRules.ContainsKey(rule.Key))
                        {
                            _acheRules.Add(rule.Key, rule);
                        }
                    }
                }
                return _acheRules;
            }
        }
        /// <summary>
        /// xml展开时的当前组属性
        /// </summary>
        [XmlIgnore]
        public string Key
        {
            get { return _key; }
        }



        private string _key;
        private string _fieldName;


        private string _groupName;


        private ElementList<AccuracyRule> _accuracyRules;


        /// <summary>
        /// 保存对应的字段名，如分部分项，主材等
        /// </summary>
        public string FieldName
        {
            get { return _fieldName; }
            set
            {
                // Raises PropertyChanged only when the value really changes.
                if (_fieldName != value)
                {
                    _fieldName = value;
                    OnPropertyChanged("FieldName");
                }
            }
        }

        /// <summary>
        /// 保存规则集的组名
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (_groupName != value)
                {
                    _groupName = value;
                    OnPropertyChanged("GroupName");
                }
            }
        }


        public ElementList<AccuracyRule> AccuracyRules
        {
            get { return _accuracyRules; }
            set
            {
                _accuracyRules = value;

            }
        }


        /// <summary>
        /// 根据传入的类型，返回一个AccuracyRule
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public AccuracyRule GetAccuracyRuleByKey(string key)
        {
            // Scans the live list, so unlike IsMatchRule it sees edits made since the cache was
            // built.
            return AccuracyRules.FirstOrDefault(x => x.Key == key);
        }

        /// <summary>
        ///  检测xmType是否在就有指定的小数处理类型里，如真的增值税等。
        ///  定额里如真实设备，OK
        /// </summary>
        /// <returns></returns>
        public bool IsMatchRule(string key)
        {
            // Uses the cached dictionary, which may lag behind AccuracyRules until ResetAche is
            // called.
            return AcheRules.ContainsKey(key);
        }

        public bool Cover(AccuracyGroup group)
        {
            // True when every key in group also exists here. An empty group always gives true.
            return group.AccuracyRules.All(aRule => AccuracyRules.Any(x => aRule.Key == x.Key));
        }

        public void ResetAche()
        {
            // Call after changing AccuracyRules so the next AcheRules read rebuilds the cache.
            _acheRules = null;
            _loadAche = false;
        }

        private bool IsSameKey(AccuracyRule x)
        {
            return x.Key == Key;
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string LoadType { get; set; }

        /// <summary>
        /// The key the group is found by in its setting ("{element type}.{field name}", e.g.
        /// "组价文件.综合单价"); text, unlike the element kind of Element.ElementType.
        /// </summary>
        public new string ElementType { get; set; }

        /// <summary>
        /// The group's own rule: the one whose Key is the group's Key (null when none is).
        /// </summary>
        [XmlIgnore]
        public AccuracyRule Rule
        {
            get { return AccuracyRules == null ? null : AccuracyRules.FirstOrDefault(IsSameKey); }
        }

        /// <summary>
        /// The key a unified precision (AccuracyModel.Key) must carry to cover this group: the
        /// group's ElementType.
        /// </summary>
        public string GetAccuracyKey()
        {
            return ElementType;
        }
    }
}
