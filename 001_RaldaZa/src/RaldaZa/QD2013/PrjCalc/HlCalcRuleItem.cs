using RaldaZa.QD2013.PrjCalc;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.PrjCalc
{
   [Serializable]
    public class HlCalcRuleItem : RuleItemBase
    {
        /// <summary>
        /// The list is null until the first AddLink, so LinkItems returns null for an item without
        /// links.
        /// </summary>
        private List<HlCalcRuleItem> _linkItems;
        public List<HlCalcRuleItem> LinkItems { get { return _linkItems; } }
        public HlCalcRuleItem()
        {
        }

        /// <summary>
        /// Adds to the base read the match (HMatch, Match), the kind of total (Hlx) and whether the rule is in force (Yxpd).
        /// </summary>
        public override void Assign(XElement element)
        {
            base.Assign(element);
            HMatch = (HTotalMatch)GetInt(element, "HMatch");
            Match = GetStr(element, "Match");
            Hlx = (HlTotalType)GetInt(element, "Hlx");
            bool yxpd;
            Yxpd = bool.TryParse(GetStr(element, "Yxpd"), out yxpd) && yxpd;
            InfoFormType = GetInt(element, "InfoFormType");
            double number;
            XsValue = double.TryParse(GetStr(element, "Xs"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? number : 0.0;
            KeepOldValue = double.TryParse(GetStr(element, "KeepOldValue"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? number : 0.0;
            bool sfqcljs;
            SfqcljsValue = bool.TryParse(GetStr(element, "Sfqcljs"), out sfqcljs) && sfqcljs;
            // The rule's texts by their place in the element, as GetValue reads them.
            _values = new List<string>();
            foreach (XElement child in element.Elements())
                _values.Add(child.Value);

        }

        /// <summary>
        /// Creates the list on first use. There is no duplicate check, so the same rule can be
        /// linked twice.
        /// </summary>
        public void AddLink(HlCalcRuleItem aRuleItem)
        {
            if (this._linkItems == null)
            {
                this._linkItems = new List<HlCalcRuleItem>();
            }
            this._linkItems.Add(aRuleItem);
        }

        /// <summary>
        ///数据类型
        /// </summary>
        private  HTotalMatch _MatchType;
        public HTotalMatch HMatch
        {
            get { return _MatchType; }
            set { _MatchType = value; }
        }
        //实际计算的类型类型
        private HlTotalType _CalcBaseTypeDec;
        public HlTotalType Hlx
        {
            get { return _CalcBaseTypeDec; }
            set { _CalcBaseTypeDec = value; }
        }
        private HTotalMatch _MatchType2;
        public HTotalMatch HMatch2
        {
            get { return _MatchType2; }
            set { _MatchType2 = value; }
        }
        private TotalType _TotalType;
        public TotalType HTotalType
        {
            get { return _TotalType; }
            set { _TotalType = value; }
        }
        private string _mnr2;
        public string Mnr2
        {
            get { return _mnr2; }
            set { _mnr2 = value; }
        }
        private string _MatchType1;
        public string Match
        {
            get { return _MatchType1; }
            set { _MatchType1 = value; }
        }
        public string Hjlx
        {
            get;
            set;
        }
        /// <summary>
        /// 实际参考的合计类型
        /// </summary>
        private string _Gslb;
        public string Gslb
        {
            get { return _Gslb; }
            set { _Gslb = value; }
        }
        /// <summary>
        /// 实际过滤匹配的关系
        /// </summary>
        private string _MatchType2Str;
        public string Match2
        {
            get { return _MatchType2Str; }
            set { _MatchType2Str = value; }
        }
        /// <summary>
        /// 实际取小数位数
        /// </summary>
        private int? fFormatWs = null;
        /// <summary>
        /// Null means no decimal count has been set, which is kept apart from an explicit 0.
        /// </summary>
        public int? FormatWs
        {
            get { return fFormatWs; }
            set { fFormatWs = value; }
        }
        private string _mTotalType;
        public string TotalType
        {
            get { return _mTotalType; }
            set { _mTotalType = value; }
        }
        /// <summary>
        /// 返回取费基数值，如果有错误信息则报出
        /// </summary>
        public string GetCalcBaseExp()
        {
            return "";
        }

        private List<string> _values;

        /// <summary>
        /// The text at place index of the rule's element (see Assign); null past its end.
        /// </summary>
        public string GetValue(int index)
        {
            return _values != null && index >= 0 && index < _values.Count ? _values[index] : null;
        }

        /// <summary>
        /// The name of the value the rule adds to (its code Bl), what it matches (its content Nr) and its formula
        /// (the first text of its element, Gzgs): the three a rule must have to be gathered.
        /// </summary>
        public string FieldName { get { return Bl; } }
        public string Paths { get { return Nr; } }
        public string RuleValue { get { return GetValue(0); } }

        /// <summary>
        /// 所属内项：the rule of Hljsb2 of the same Mc (HlCalcRuleList.BuildLink)
        /// </summary>
        public HlCalcRuleItem Sfnx { get; set; }

        /// <summary>
        /// 是否有效（HlTotalRuleTable.GetValidRules）
        /// </summary>
        public bool Yxpd { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// 汇入的信息表（the kind of info the rule's value goes to; 0 the item's own）
        /// </summary>
        public int InfoFormType { get; set; }

        /// <summary>
        /// 系数：the factor of the totals 乘以系数后计算 and 除以系数
        /// </summary>
        public double XsValue { get; set; }

        /// <summary>
        /// 保留原值：not 0 when the rule starts from the value it replaces
        /// </summary>
        public double KeepOldValue { get; set; }

        /// <summary>
        /// 是否取材料计算值：the rule takes the calculation's factor itself
        /// </summary>
        public bool SfqcljsValue { get; set; }
    }

}
