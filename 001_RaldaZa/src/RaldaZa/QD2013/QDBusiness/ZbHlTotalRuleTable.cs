/*
 * Defines summary-calculation rule records and lists, and the table that loads one set of them
 * from an XML file. Rule items keep their values in positional slots of RuleItemBase and expose
 * some as enums; TotalRuleList adds lookup by name or code and creation of items from XML.
 * CalcRuleList.BuildLink parses formulas so that each referenced rule records which rules depend
 * on it. JxzxCalcRuleList builds rule groups from XML and chooses one by tax-mode text.
 * ZbHlTotalRuleTable picks a file by the document's tax type, reloads only when the path changes,
 * copies the file's version into the document settings and fills its list from GCGKJS/ItemList.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.Framework.Extension;


namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 字段计算规则
    /// </summary>
    [Serializable]
    public class ZbHlCalcRuleItem : RuleItemBase
    {
        /// <summary>
        /// Reverse dependencies: the rules whose formulas or sums refer to this rule. Only
        /// BuildLink fills it, and only AddLink adds to it.
        /// </summary>
        private List<ZbHlCalcRuleItem> _linkItems;

        /// <summary>
        /// Returns the live list, so changes made by callers persist until the next BuildLink
        /// clears it.
        /// </summary>
        public List<ZbHlCalcRuleItem> LinkItems
        {
            get { return _linkItems; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public ZbHlCalcRuleItem()
        {
            _linkItems = new List<ZbHlCalcRuleItem>();
        }

        public override void Assign(XElement element)
        {
            base.Assign(element);
        }

        /// <summary>
        /// 增加关联规则
        /// </summary>
        public void AddLink(ZbHlCalcRuleItem aRuleItem)
        {
            // Skips duplicates, so a rule that names the same variable twice is linked only once.
            if (!_linkItems.Contains(aRuleItem))
                _linkItems.Add(aRuleItem);
        }

        /// <summary>
        /// Maps the stored Match text: "2" gives hmSZ, "3" gives hmSum, and any other value,
        /// including empty, gives hmFormula.
        /// </summary>
        public HTotalMatch HMatch
        {
            get {
                switch (Match)
                {
                    case "2":
                        return HTotalMatch.hmSZ;
                    case "3":
                        return HTotalMatch.hmSum;
                    default:
                        return HTotalMatch.hmFormula;
                }
            }
            // Stores the enum's numeric value as text in slot 5, which the getter then reads back.
            set { Match = ((int)value).ToString(); }
        }

        /// <summary>
        /// Convert.ToInt32 throws a FormatException if Hjlx holds text that is not an integer.
        /// </summary>
        public HlTotalType Hlx
        {
            get
            {
                return (HlTotalType)Convert.ToInt32(Hjlx);
            }
            set { Hjlx = ((int)value).ToString(); }

        }

        /// <summary>
        /// Reads the same slot 10 as Mnr2: "3" gives hmFormula2, "4" gives hmTable, anything else
        /// gives hmNone.
        /// </summary>
        public HTotalMatch HMatch2
        {
            get
            {
                switch (Match2)
                {
                    case "3":
                        return HTotalMatch.hmFormula2;
                    case "4":
                        return HTotalMatch.hmTable;
                    default:
                        return HTotalMatch.hmNone;
                }
            }
            set { Match2 = ((int)value).ToString(); }
        }
        /// <summary>
        /// 汇总类型
        /// </summary>
        public TotalType HTotalType
        {
            // Parses slot 14 through ConvertHelper, unlike Hlx, which uses Convert directly.
            get { return (TotalType)ConvertHelper.ToInt32(TotalType); }
            set { TotalType = ((int)value).ToString(); }
        }

        /// <summary>
        /// 数值:表示字段名称 公式类型：表示公式
        /// </summary>
        public string Mnr2
        {
            // An alias for Match2, so writing either property changes the same slot 10.
            get { return Match2; }
            set { Match2 = value; }
        }
        /// <summary>
        /// 汇总匹配方式
        /// </summary>
        public String Match
        {
            get
            {
                return base[5];
            }
            set
            {
                base[5] = value;
            }
        }
        /// <summary>
        /// 汇总类型 1:造价 2定额 3水暖电
        /// </summary>
        public String Hjlx
        {
            get
            {
                return base[7];
            }
            set
            {
                base[7] = value;
            }
        }
        /// <summary>
        /// 公式类型 
        /// </summary>
        public String Gslb
        {
            get
            {
                return base[9];
            }
            set
            {
                base[9] = value;
            }
        }
        /// <summary>
        /// 当MatchEx为2时，这里表示某个字段；MatchEx为3时，这里是表达式
        /// </summary>
        public String Match2
        {
            get
            {
                return base[10];
            }
            set
            {
                base[10] = value;
            }
        }
        /// <summary>
        /// 数值格式  汇总位数
        /// </summary>
        public int? FormatWs
        {
            // The setter writes an empty string when value is null, because a null int? converts
            // to "".
            get
            {
                return ConvertHelper.ToInt32(base[13]);
            }
            set
            {
                base[13] = value.ToString();
            }
        }
        /// <summary>
        /// 回显到那个计价树上
        /// </summary>
        public String TotalType
        {
            get
            {
                return base[14];
            }
            set
            {
                base[14] = value;
            }
        }

        /// <summary>
        /// Builds the filter text used for this rule: for hmSZ it matches FField to Mnr, for hmSum
        /// to Mnr2, and otherwise slot 10 is returned unchanged as the expression. For example,
        /// hmSZ with Mnr "A" gives FField = "A".
        /// </summary>
        public string GetCalcBaseExp()
        {
            if (HMatch == HTotalMatch.hmSZ)
            {
                return "FField = \"" + Mnr + "\"";

            }
            else if (HMatch == HTotalMatch.hmSum)
            {
                return "FField = \"" + Mnr2 + "\"";
            }
            else
            {
                return Match2;
            }
        }
    }

    /// <summary>
    /// 汇总表
    /// </summary>
    [Serializable]
    public class TotalRuleList<T> : List<T> where T : RuleItemBase, new()
    {
        /// <summary>
        /// Returns the first match only. Codes (flBm) are compared to CID ignoring case with
        /// invariant culture; any other FindType compares Name ignoring case with the current
        /// culture.
        /// </summary>
        public T FindItem(string aName, FindType aType = FindType.flMc)
        {
            return this.FirstOrDefault(p =>
            {
                switch (aType)
                {
                    case FindType.flBm:
                        return string.Equals(p.CID, aName, StringComparison.InvariantCultureIgnoreCase);
                    default:
                        return string.Equals(p.Name, aName, StringComparison.CurrentCultureIgnoreCase);
                }
            });
        }

        /// <summary>
        /// Indexes at or past Count give null instead of an exception.
        /// </summary>
        public T GetItem(int aIndex)
        {
            return aIndex < Count ? this[aIndex] : null;
        }

        /// <summary>
        /// Adds a default item to the list and returns it so the caller can fill it in.
        /// </summary>
        public T NewItem()
        {
            var result = new T();
            Add(result);
            return result;
        }

        /// <summary>
        /// Fills the item from the element before adding it, so the list only receives items that
        /// have already been assigned.
        /// </summary>
        public T NewItem(XElement element)
        {
            var result = new T();
            result.Assign(element);
            Add(result);
            return result;
        }
    }

    /// <summary>
    /// 汇总计算表
    /// </summary>
    [Serializable]
    public class CalcRuleList : TotalRuleList<ZbHlCalcRuleItem>
    {
        /// <summary>
        /// Searches by Name, which is how BuildLink resolves formula variables.
        /// </summary>
        public ZbHlCalcRuleItem FindCalcItem(string aName)
        {
            return base.FindItem(aName, FindType.flMc);
        }

        public ZbHlCalcRuleItem FindCalcItemByBl(string aName)
        {
            return base.FindItem(aName, FindType.flBm);
        }

        /// <summary>
        /// 构建依赖信息
        /// 只有对数值类型的指标进行汇总才有字段汇总公式，此时反向依赖可以检查到
        /// </summary>
        public void BuildLink()
        {
            // Clears every link first, because AddLink only skips duplicates; without this, links
            // from removed or edited formulas would remain.
            foreach (ZbHlCalcRuleItem item in this)
                item.LinkItems.Clear();
            foreach (ZbHlCalcRuleItem item in this)
            {
                // Only hmFormula2 rules are parsed here; rules that match by field name create no
                // links in this overload.
                if (item.HMatch2 == HTotalMatch.hmFormula2)
                {
                    // The parsed evaluator's varDic keys are the variable names used in the
                    // formula text.
                    ExpressEvaluator formala = DataCore.Instance.CalAnalyze(item.Match2);
                    if (formala.varDic.Count > 0)
                    {
                        foreach (object key in formala.varDic.Keys)
                        {
                            // Names that match no rule are ignored. A match gets a link to the
                            // formula rule, so for a formula "A+B" both A and B list this item as
                            // a dependent.
                            ZbHlCalcRuleItem qfItem = FindCalcItem(key as string);

                            if (qfItem != null)
                                qfItem.AddLink(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 构建依赖信息
        /// 只有对数值类型的指标进行汇总才有字段汇总公式，此时反向依赖可以用此方法来解决检查
        /// </summary>
        public void BuildLink(CalcRuleList qfCalcRuleList)
        {
            // Links are cleared on the other list's items, not on this list, because the links
            // built here go from qfCalcRuleList items to rules in this list.
            foreach (var item in qfCalcRuleList)
            {
                item.LinkItems.Clear();
            }

            // Compares every pair, so the work grows with the product of both list sizes, and a
            // formula is parsed again for each outer item.
            foreach (var item in qfCalcRuleList)
            {

                foreach (var item2 in this)
                {
                    // hmSum rules link by Mnr and hmSZ rules by Mnr2, using an exact,
                    // case-sensitive comparison with Name. The formula check runs only when HMatch
                    // is neither of these.
                    if (item2.HMatch == HTotalMatch.hmSum)
                    {
                        if (item.Name == item2.Mnr)
                        {

                            item.AddLink(item2);
                        }
                    }
                    else if (item2.HMatch == HTotalMatch.hmSZ)
                    {
                        if (item.Name == item2.Mnr2)
                        {

                            item.AddLink(item2);
                        }
                    }
                    else if (item2.HMatch2 == HTotalMatch.hmFormula2)
                    {
                        ExpressEvaluator formala = DataCore.Instance.CalAnalyze(item2.Match2);
                        if (formala.varDic.Count > 0)
                        {
                            // Uses default key equality, so it is case-sensitive, unlike
                            // FindCalcItem.
                            if (formala.varDic.Keys.Contains(item.Name))
                            {
                                item.AddLink(item2);
                            }
                        }
                    }

                }
            }
        }
    }
}

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 定额计算规则
    /// </summary>
    [Serializable]
    public class DeCalcRuleItem : RuleItemBase
    {
        public HlTotalType Hlx
        {
            get
            {
                return (HlTotalType)Convert.ToInt32(Hjlx);
            }
            set { Hjlx = ((int)value).ToString(); }

        }

        /// <summary>
        /// 汇总类型 1:造价 2定额 3水暖电
        /// </summary>
        public String Hjlx
        {
            get
            {
                return base[7];
            }
            set
            {
                base[7] = value;
            }
        }

        public override void Assign(XElement element)
        {
            base.Assign(element);
        }
    }

    /// <summary>
    /// 江西专项计算规则
    /// </summary>
    public class JxzxCalcRuleItem : RuleItemBase
    {       
        public override void Assign(XElement element)
        {
            base.Assign(element);
        }
    }

    /// <summary>
    /// 定额计算表
    /// </summary>
    [Serializable]
    public class DeCalcRuleList : TotalRuleList<DeCalcRuleItem>
    {
    }

    /// <summary>
    /// 江西专项计算表
    /// </summary>
    [Serializable]
    public class JxzxCalcRuleList : List<JxzxCalcRuleGroup>
    {        
        /// <summary>
        /// Rebuilds the whole list: each child of groups becomes a group, and each child of a group
        /// becomes one rule item.
        /// </summary>
        public void Init(XElement groups)
        {
            this.Clear();
            foreach (var group in groups.Elements())
            {
                var ruleGroup = new JxzxCalcRuleGroup();
                this.Add(ruleGroup);
                string taxmode = group.GetValue("TaxMode");
                string stagnated = group.GetValue("Stagnated");
                ruleGroup.TaxMode = taxmode;
                // Stagnated is true only for "1" or "true" in any case; a missing or other value
                // means the group is active.
                ruleGroup.Stagnated = stagnated == "1" || string.Equals(stagnated, "true", StringComparison.OrdinalIgnoreCase);

                foreach (var rule in group.Elements())
                {
                    var ruleItem = new JxzxCalcRuleItem();
                    // The item is added to the group before Assign fills it.
                    ruleGroup.Add(ruleItem);
                    ruleItem.Assign(rule);
                }
            }
        }

        /// <summary>
        /// Two passes. First, it returns the first group whose TaxMode, split on ';', has a
        /// non-empty segment that occurs inside condition; stagnated groups are not skipped here.
        /// For example, TaxMode "A;B" matches the condition "xBx".
        /// </summary>
        public JxzxCalcRuleGroup GetMatchGroup(string condition)
        {
            JxzxCalcRuleGroup ruleGroup = null;
            foreach (var group in this)
            {
                bool match = false;
                // An empty TaxMode splits into one empty segment, which is skipped, so that group
                // never matches in this pass.
                foreach (var matchCondition in group.TaxMode.Split(';'))
                {
                    if (!string.IsNullOrEmpty(matchCondition) && condition.Contains(matchCondition))
                    {
                        match = true;
                        break;
                    }
                }
                if (match)
                {
                    ruleGroup = group;
                    return ruleGroup;
                }
            }
            
            // Fallback: the first group not marked stagnated, whatever its TaxMode.
            foreach (var group in this)
            {
                if (group.Stagnated == false)
                {
                    ruleGroup = group;
                    return ruleGroup;
                }
            }
            // Still null here when nothing matched and every group is stagnated, or when the list
            // is empty.
            return ruleGroup;
        }
    }

    /// <summary>
    /// 江西专项计算规则组
    /// </summary>
    [Serializable]
    public class JxzxCalcRuleGroup : TotalRuleList<JxzxCalcRuleItem>
    {
        /// <summary>
        /// 适用的税制
        /// </summary>
        private string _taxMode;

        /// <summary>
        /// 是否停用
        /// </summary>
        private bool _stagnated;

        public string TaxMode
        {
            get { return _taxMode; }
            set { _taxMode = value; }
        }

        public bool Stagnated
        {
            get { return _stagnated; }
            set { _stagnated = value; }
        }

        /// <summary>
        /// Removes spaces from ybh and tests whether any rule's YBH is a prefix. For example, "01
        /// 02" becomes "0102", which matches a rule with YBH "01".
        /// </summary>
        public bool IsMatch(string ybh)
        {
            return this.Find(x => ybh.Replace(" ", "").StartsWith(x.YBH)) != null;
        }

        /// <summary>
        /// Unlike IsMatch, this needs an exact match and does not remove spaces.
        /// </summary>
        public JxzxCalcRuleItem GetRuleItem(string ybh)
        {
            return this.FirstOrDefault(x => x.YBH == ybh);
        }
    }

    /// <summary>
    /// 人材机计算表
    /// </summary>
    [Serializable]
    public class VarItem : RuleItemBase
    {
        private string _jslx;
        
        /// <summary>
        /// Returns the trimmed value, or an empty string when nothing has been set.
        /// </summary>
        public string Jslx
        {
            get { return _jslx != null ? _jslx.Trim() : String.Empty; }
            set { _jslx = value; }
        }

        public override void Assign(XElement element)
        {
            base.Assign(element);
            // Jslx is read from the element separately, after the base fields are assigned.
            _jslx = element.GetValue("Jslx");
        }
    }

    /// <summary>
    /// 人材机计算表
    /// </summary>
    [Serializable]
    public class VarList : TotalRuleList<VarItem>
    {
    }

}

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 汇总表
    /// </summary>
    [Serializable]
    public class ZbHlTotalRuleTable
    {
        private Document _doc;
        /// <summary>
        /// Fixed value; the Ver setter ignores what it is given.
        /// </summary>
        private string _ver = "0.0.4";
        private CalcRuleList _gcgkjsb;
        private string _loadedFileName;
        /// <summary>
        /// 插件里的文件版本号 
        /// </summary>
        public string Ver
        {
            get { return _ver; }
            set
            {
            }
        }
        /// <summary>
        /// 设置中的版本号
        /// </summary>
        private string curVer
        {
            // Reads the document settings, so it requires _doc to be non-null.
            get { return _doc.PltExtentSet.TotalRuleTableVer; }
        }


        /// <summary>
        /// 工程概况
        /// </summary>
        public CalcRuleList Gcgkjsb
        {
            get { return _gcgkjsb; }
            set { _gcgkjsb = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public ZbHlTotalRuleTable(Document document)
        {
            _gcgkjsb = new CalcRuleList();
            _doc = document;
        }

        /// <summary>
        /// Deferred LINQ query: it keeps rules with a non-empty Mnr and drops any whose Mnr occurs
        /// inside the Mc of an entry in the document's EnvList. It is evaluated on enumeration, so
        /// it reflects the list at that time.
        /// </summary>
        public IEnumerable<ZbHlCalcRuleItem> GetValidRules()
        {
            var result = _gcgkjsb.Where(item => !String.IsNullOrEmpty(item.Mnr));

            if (_doc != null && _doc.EnvList != null)
            {
                result = result.Where(item => _doc.EnvList.Find(x => x.Mc.Contains(item.Mnr)) == null);
            }

            return result;
        }

        /// <summary>
        /// 默认文件名
        /// </summary>
        private string GetDefaultCalcRuleFileName()
        {
            // Any tax type other than the two listed gives an empty file name.
            string result = "";
            switch (_doc.PltPriceTaxType.YljsfaType)
            {
                case PriceTaxType.PTT_Vat:
                    result = "gckjjs_hll_ex_24.xml";
                    break;
                case PriceTaxType.PTT_OldTax:
                    result = "gckjjs_hll_ex_26.xml";
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        private void DoRead(XElement element)
        {
            // The list is cleared even when element is null, so a missing file leaves no rules.
            _gcgkjsb.Clear();
            if (element == null)
                return;
            // Only the ItemList under GCGKJS is read; each of its child elements becomes one rule
            // through NewItem.
            XElement groupKjzbElement = element.Element("GCGKJS");
            if (groupKjzbElement != null)
            {
                XElement itemListElement = groupKjzbElement.Element("ItemList");
                if (itemListElement != null)
                {
                    foreach (XElement item in itemListElement.Elements())
                    {
                        _gcgkjsb.NewItem(item);
                    };
                }
            }
        }

        /// <summary>
        /// 从工具箱中的文件读取
        /// </summary>
        public void LoadFromFile(Document document)
        {
            // The file name comes from this table's _doc tax type, while the path is resolved by
            // the document passed in. The load runs only when the resolved path differs from the
            // last one, so repeated calls with the same path keep the current list.
            string defaultRuleFile = document.GetCalcPath(GetDefaultCalcRuleFileName());
            // 读文件
            // 上次读取的文件和现在要读取的文件不一致
            if (_loadedFileName != defaultRuleFile)
            {
                XElement element = null;
                if (System.IO.File.Exists(defaultRuleFile))
                    element = XElement.Load(defaultRuleFile);
                // The returned version is not used here; the call copies the file's version into
                // the document settings.
                GetVer(element);
                DoRead(element);
                // Recorded even when the file did not exist, so that path is not tried again until
                // the resolved path changes.
                _loadedFileName = defaultRuleFile;
            }
        }

        /// <summary>
        /// Reads VER with a default of "0.0.0" and writes it to the settings only when it differs
        /// from what is stored there.
        /// </summary>
        private string GetVer(XElement element)
        {
            string ver = element.GetValue("VER", "0.0.0");
            if (curVer != ver)
            {
                _doc.PltExtentSet.TotalRuleTableVer = ver;
            }
            return ver;
        }

        /// <summary>
        /// Resolves the path through Db_RQJC and passes null on to the other overload when no entry
        /// or file exists.
        /// </summary>
        private string GetVer(string filepath)
        {
            var fileItem = Db_RQJC.GetDbSeverPath(filepath);
            XElement element = null;
            if (fileItem != null && System.IO.File.Exists(fileItem.FileName))
            {
                element = XElement.Load(fileItem.FileName);
            }
            return GetVer(element);
        }
    }
}
namespace RaldaZa.QD2013.QDBusiness
{
}
