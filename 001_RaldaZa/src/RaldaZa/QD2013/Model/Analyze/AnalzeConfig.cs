/*
 * Loads an analysis configuration from one XML file into four in-memory tables (environment items,
 * rule items, calculation-preparation items and hint strings), plus a ZYLB attribute, and then
 * answers lookups against them. LoadGsFa remembers the path, resets all four lists and fills each
 * one through the AppendRules overload chosen by the list's element type. ReLoad and Save both
 * reuse that remembered path, so a loading constructor or LoadGsFa must run first. Save rewrites
 * only the Prepare section of the file on disk and leaves the in-memory lists as they were.
 * GetValue puts a cache, keyed by name and element, in front of the environment lookup and the
 * element's extended properties.
 */
using CxXxjDbLibrary;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 分析评审-咨询报告公式等常量配置文件
    /// </summary>
    /// <remarks>
    /// 要做到扩展，可以为每个group类型建立包，
    /// 由于代码结构变化不大，所以扩展开销不大
    /// </remarks>
    public class AnalzeConfig
    {
        /// <summary>
        /// Path of the last file given to LoadGsFa; it stays null after the parameterless
        /// constructor, and then ReLoad and Save have no file to use.
        /// </summary>
        private string _path;

        /// <summary>
        /// 内参规则表
        /// </summary>
        public List<GsRule> GsRuleList;

        /// <summary>
        /// 环境参数表
        /// </summary>
        public List<EnvItem> EnvItemList;

        /// <summary>
        /// 计算准备参数表
        /// </summary>
        public List<PrepareCalcItem> PrepareCalcItems;

        /// <summary>
        /// 判断用户输入值是否在合理区间提示范围表
        /// </summary>
        public List<string> HintRange;

        /// <summary>
        /// 专业类别
        /// </summary>
        public string ZYLB = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AnalzeConfig()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="path"></param>
        public AnalzeConfig(string path)
        {
            // Loading happens at once, so a missing or malformed file throws from the constructor.
            this.LoadGsFa(path);
        }

        public static AnalzeConfig GetDefaultGsFa(string fa = "")
        {
            // An empty or null fa selects AnalyzeCfg\配置文件.xml under the application's startup
            // folder; any other value is used as the path itself.
            return new AnalzeConfig(string.IsNullOrEmpty(fa) ? Application.StartupPath + "\\AnalyzeCfg\\配置文件.xml" : fa);
        }

        /// <summary>
        /// 根据Key寻找
        /// </summary>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public EnvItem FindValueByKey(string aKey)
        {
            if (EnvItemList == null)
            {
                return null;
            }
            // Searches each top-level item and, through FindByKey, its nested children depth
            // first; the first item whose Key matches wins, so a duplicate key later in the file
            // is never returned.
            foreach (EnvItem envItem in EnvItemList)
            {
                EnvItem envItem2 = envItem.FindByKey(aKey);
                bool flag = envItem2 != null;
                if (flag)
                {
                    return envItem2;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据Key获得值ToString
        /// </summary>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public string GetValueByKey(string aKey)
        {
            EnvItem envItem = this.FindValueByKey(aKey);
            return (envItem != null) ? envItem.Value.ToString() : null;
        }
        /// <summary>
        /// 根据key寻找Value
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool GetValueByKey(string aKey, ref string value)
        {
            EnvItem envItem = this.FindValueByKey(aKey);
            bool result;
            if (envItem != null)
            {
                value = envItem.Value.ToString();
                result = true;
            }
            else
            {
                // A miss sets value to null, so callers must check the return before using it.
                value = null;
                result = false;
            }
            return result;
        }

        #region --获取内部参数表--
        /// <summary>
        /// 追加环境参数
        /// </summary>
        /// <param name="elements"></param>        
        private static void AppendRules(IEnumerable<XElement> elements, ICollection<EnvItem> rules)
        {
            // Each child read with .Value must exist in every Rule element, or a
            // NullReferenceException stops the load; a flag whose text does not parse as a boolean
            // (for example "yes") is stored as false, because TryParse leaves its out value false.
            foreach (var element in elements)
            {
                EnvItem r = new EnvItem();
                bool canEdit, readOnly, visible, hidden, multi;
                r.ID = element.Element("ID").Value;
                r.Caption = element.Element("Caption").Value;
                r.Key = element.Element("Key").Value;
                bool.TryParse(element.Element("CanEdit").Value, out canEdit);
                r.CanEdit = canEdit;
                bool.TryParse(element.Element("ReadOnly").Value, out readOnly);
                r.ReadOnly = readOnly;
                bool.TryParse(element.Element("Visible").Value, out visible);
                r.Visible = visible;
                bool.TryParse(element.Element("Hidden").Value, out hidden);
                r.Hidden = hidden;
                r.KeyValues = element.Element("KeyValues").Value;
                r.Value = element.Element("Value").Value;
                bool.TryParse(element.Element("Multi").Value, out multi);
                r.Multi = multi;

                rules.Add(r);
            }
        }

        /// <summary>
        /// 追加内参规则
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="rules"></param>
        private static void AppendRules(IEnumerable<XElement> elements, ICollection<GsRule> rules)
        {
            foreach (var element in elements)
            {
                GsRule r = new GsRule();
                bool isCfgFunction, visible, readOnly;
                r.ID = element.Element("ID").Value;
                r.Caption = element.Element("Caption").Value;
                r.Code = element.Element("Code").Value;
                r.Expression = element.Element("Expression").Value;
                r.Formula = element.Element("Formula").Value;
                r.CodeExpression = element.Element("CodeExpression").Value;
                bool.TryParse(element.Element("IsCfgFunction").Value, out isCfgFunction);
                r.IsCfgFunction = isCfgFunction;
                bool.TryParse(element.Element("Visible").Value, out visible);
                r.Visible = visible;
                bool.TryParse(element.Element("ReadOnly").Value, out readOnly);
                r.ReadOnly = readOnly;
                // ZYLB and SetGroup are optional, unlike the other children, and become empty
                // strings when absent.
                r.ZYLB = element.Element("ZYLB") == null ? string.Empty : element.Element("ZYLB").Value;
                r.SetGroup = element.Element("SetGroup") == null ? string.Empty : element.Element("SetGroup").Value;

                rules.Add(r);
            }
        }

        /// <summary>
        /// 获取计算准备参数
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="rules"></param>
        private static void AppendRules(IEnumerable<XElement> elements, ICollection<PrepareCalcItem> rules)
        {
            foreach (var element in elements)
            {
                PrepareCalcItem r = new PrepareCalcItem();
                r.ID = element.Element("ID").Value;
                r.Caption = element.Element("Caption").Value;
                r.Key = element.Element("Key").Value;
                r.Value = element.Element("Value").Value;
                r.MatchField = element.Element("MatchField").Value;
                r.ZYLB = element.Element("ZYLB") == null ? string.Empty : element.Element("ZYLB").Value;
                r.SetGroup = element.Element("SetGroup") == null ? string.Empty : element.Element("SetGroup").Value;

                rules.Add(r);
            }
        }

        /// <summary>
        /// 获取输入错误提示
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="rules"></param>
        private static void AppendRules(IEnumerable<XElement> elements, ICollection<string> rules)
        {
            foreach (var element in elements)
            {
                // XElement.Value joins the text of the element and all its descendants, so each
                // TipMsg becomes one string.
                rules.Add(element.Value);
            }
        }

        /// <summary>
        /// 重新读取上次加载的配置文件（LoadGsFa 必须已经运行过）
        /// </summary>
        public void ReLoad()
        {
            this.LoadGsFa(_path);
        }

        /// <summary>
        /// 从XML文件加载环境表
        /// </summary>
        /// <param name="path"></param>
        public void LoadGsFa(string path)
        {
            // The path is recorded before loading, so ReLoad retries the same file even if this
            // load throws.
            _path = path;
            var doc = XDocument.Load(path);

            // All four lists are replaced before parsing; if a later step throws, the lists
            // already rebuilt stay partly filled.
            EnvItemList = new List<EnvItem>();
            GsRuleList = new List<GsRule>();
            PrepareCalcItems = new List<PrepareCalcItem>();
            HintRange = new List<string>();
            // The root must be named Rules and carry a ZYLB attribute, and the Envs, Rules,
            // Prepare and InputErrorHints sections must all exist; a missing section yields null
            // here, and the matching AppendRules call then throws.
            var element = doc.Element("Rules");
            //获取 环境参数
            this.ZYLB = element.Attribute("ZYLB").Value;
            var env = element.Element("Envs");
            //内参规则
            var rules = element.Element("Rules");
            var prepare = element.Element("Prepare");//计算准备参数
            var inputHints = element.Element("InputErrorHints");//输入错误提示
            //追加环境参数
            AppendRules(env.Elements("Rule"), EnvItemList);
            //追加内参规则
            AppendRules(rules.Elements("Rule"), GsRuleList);
            //计算准备
            AppendRules(prepare.Elements("Rule"), PrepareCalcItems);
            //输入错误提示
            AppendRules(inputHints.Elements("TipMsg"), HintRange);
        }


        #endregion

        /// <summary>
        /// 根据分组名获得内参规则
        /// </summary>
        /// <param name="sGroupName"></param>
        /// <returns></returns>
        public List<GsRule> GetGsListByGroup(string sGroupName)
        {
            // Matches by substring, not equality: group "A" selects rules whose SetGroup is "A" or
            // "AB", and an empty name selects every rule because IndexOf of an empty string
            // returns 0. Throws if GsRuleList has not been loaded.
            return GsRuleList.Where(elm => elm.SetGroup.IndexOf(sGroupName) >= 0).ToList();
        }

        /// <summary>
        /// 保存应用参数
        /// </summary>
        public bool Save(List<PrepareCalcItem> list)
        {
            bool isSuccess = false;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With XmlResolver null, Load does not fetch external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(_path);
                XmlNode prepare = null;
                //找到计算准备节点，没有则建立
                prepare = doc.SelectSingleNode("Rules/Prepare");
                if (prepare == null)
                {
                    prepare = doc.CreateElement("Prepare");
                    doc.DocumentElement.AppendChild(prepare);
                }
                // RemoveAll drops every existing child and attribute of Prepare, so the given list
                // fully replaces the section; an empty list leaves an empty Prepare element.
                prepare.RemoveAll();
                list.ForEach(u =>
                   {
                       XmlElement ele = doc.CreateElement("Rule");

                       ele.CreateChildByNodeName("ID", u.ID, false);
                       ele.CreateChildByNodeName("Caption", u.Caption);
                       ele.CreateChildByNodeName("Key", u.Key);
                       ele.CreateChildByNodeName("Value", u.Value);
                       ele.CreateChildByNodeName("MatchField", u.MatchField);
                       ele.CreateChildByNodeName("ZYLB", u.ZYLB);
                       ele.CreateChildByNodeName("SetGroup", u.SetGroup);

                       prepare.AppendChild(ele);
                   });

                // Only the file changes; PrepareCalcItems in memory keeps its old contents until
                // ReLoad runs.
                doc.Save(_path);
                isSuccess = true;
            }
            catch { isSuccess = false; }
            // Any exception, whether from loading, a null list or saving, is swallowed and
            // reported as false.
            return isSuccess;
        }

        /// <summary>
        /// 用户输入判断是否在提示的合理区间范围内
        /// </summary>
        /// <param name="fxGs"></param>
        /// <returns></returns>
        public bool ElementInHintRange(string fxGs)
        {
            return IsKeyInHintRange(fxGs);
        }

        /// <summary>
        /// 判断用户输入提示合理性匹配
        /// </summary>
        private bool IsKeyInHintRange(string key)
        {
            bool b = false;
            if (HintRange == null)
                return b;
            // An exact, case-sensitive match against the loaded TipMsg strings; false when nothing
            // has been loaded.
            return HintRange.Contains(key);            
        }

        /// <summary>
        /// The finder the rules of this configuration read their values through (QdAnalzeHelper sets it when it loads them).
        /// </summary>
        public AnalzeFinder Root { get; set; }

        /// <summary>
        /// The scheme (计算方案) the configuration is for; the analysis names it in its messages.
        /// </summary>
        public AnalzeFa TagObj { get; set; } = new AnalzeFa();

        /// <summary>
        /// The schemes (计算方案) the configuration offers, the first the default: the groups its rules are set in
        /// (SetGroup), in order; 综合指标 when they name none.
        /// </summary>
        public List<AnalzeFa> Items
        {
            get
            {
                // Distinct SetGroup values keep the order in which they first appear, and a null
                // rule list counts as empty: groups "B", "A", "B", "" give B then A. A new list of
                // new AnalzeFa objects is built on every read.
                var groups = (GsRuleList ?? new List<GsRule>()).Select(r => r.SetGroup).Where(g => !string.IsNullOrEmpty(g)).Distinct().ToList();
                if (groups.Count == 0)
                    groups.Add("综合指标");
                return groups.Select(g => new AnalzeFa { Name = g, Value = g }).ToList();
            }
        }

        // The values of names already looked up (GetValue), by name and element.
        private readonly Dictionary<string, string> _hashTable = new Dictionary<string, string>();

        /// <summary>
        /// Forgets the values looked up.
        /// </summary>
        public void ClearHashTable()
        {
            _hashTable.Clear();
        }

        /// <summary>
        /// The value of the name for the element: an environment value of that key, else the element's property of
        /// that name; false (and an empty value) when neither has it.
        /// </summary>
        public bool GetValue(string name, Element element, out string value)
        {
            // The cache key joins the name with the element's hash code, or with nothing for a
            // null element, so name "Rate" with a null element gives "Rate|". The same name is
            // cached separately for each element, even when its value comes from the environment
            // table.
            string key = name + "|" + (element == null ? "" : element.GetHashCode().ToString());
            // LoadGsFa does not clear this cache, so callers must call ClearHashTable after
            // reloading or changing data, or they get the old values.
            if (_hashTable.TryGetValue(key, out value))
                return true;
            value = null;
            // Environment values take precedence over the element's own property of the same name.
            if (GetValueByKey(name, ref value) && value != null)
            {
                _hashTable[key] = value;
                return true;
            }
            var analzed = element as IAnalzeElement;
            object found = null;
            if (analzed != null && analzed.GetExtPropValue(name, ref found) && found != null)
            {
                value = found.ToString();
                _hashTable[key] = value;
                return true;
            }
            // Misses are not cached, so a name found nowhere is searched again on every call.
            value = "";
            return false;
        }
    }
}
