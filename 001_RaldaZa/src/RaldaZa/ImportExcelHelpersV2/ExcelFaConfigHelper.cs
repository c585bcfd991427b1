/*
 * Holds the import configuration read from an XML file. Load sorts the root's child elements into
 * five name-keyed dictionaries: identifiers, special operations, options, combo items and other
 * entries. The conversion rules themselves are reached through the Items list of FaItem.
 * GetExcelFaConfigHelper loads a file into a static instance, and Instance falls back to a cached
 * empty helper until one is loaded. Callers read options by name with typed getters, while
 * SetMatchValue and GetMatchValue adjust the "MathTitle" option and the Use flags of the
 * "Ys_Match" identifier's match items for a given item type.
 */
using System.Xml.Linq;
using RaldaZa.ImportExcelHelpersV2.Common;
using System;
using System.Collections.Generic;
using System.Linq;
/// <summary>
/// 为达到通用性，excel转FA文件
/// 在项目中为TZJ或者进度款时竖向栏目名称为 清单编码 而此次为 编码
/// 现在通过配制实现 将需调整的栏目名称+value写到配制文件中
/// 转换时替换即可
/// </summary>
namespace RaldaZa.ImportExcelHelpersV2
{
    public class ExcelFaConfigHelper : XmlConfigHelper<FaItem>
    {
        #region Fields
        
        private Dictionary<string, IdentItem> _idents;
        private Dictionary<string, SpecialOperate> _specialOperates;
        private Dictionary<string, OptionItem> _options;
        private Dictionary<string, CmbItem> _cmbitems;
        private Dictionary<string, Other> _otherses;

        #endregion

        #region Properties
        

        public Dictionary<string, IdentItem> Idents
        {
            get { return _idents; }
        }

        public Dictionary<string, SpecialOperate> SpecialOperates
        {
            get { return _specialOperates; }

        }

        public Dictionary<string, OptionItem> Options
        {
            get { return _options; }
        }

        public Dictionary<string, CmbItem> Cmbitems
        {
            get { return _cmbitems; }
        }

        public Dictionary<string, Other> Others
        {
            get { return _otherses; }
        }

        /// <summary>
        /// Returns null when no option has this name, because TryGetValue leaves item at its
        /// default.
        /// </summary>
        private OptionItem FindOption(string name)
        {
            OptionItem item;
            Options.TryGetValue(name, out item);
            return item;
        }

        public bool ExistOption(string name)
        {
            return FindOption(name) != null;
        }

        private IdentItem FindIdent(string name)
        {
            IdentItem item;
            Idents.TryGetValue(name, out item);
            return item;
        }

        /// <summary>
        /// Looks up the identifier by name, then its match item keyed by the Match text, and
        /// returns null if either level is missing.
        /// </summary>
        private MatchItem FindIdent(string name, string matchName)
        {
            IdentItem identItem = FindIdent(name);
            if (identItem == null) return null;
            MatchItem result;
            identItem.Matches.TryGetValue(matchName, out result);
            return result;
        }

        /// <summary>
        /// Clears Use on every match item of the identifier; an unknown Key throws
        /// KeyNotFoundException from the indexer.
        /// </summary>
        public void ReSetIdentMatches(string Key)
        {
            foreach (var matchItem in Idents[Key].Matches)
            {
                matchItem.Value.Use = false;
            }
        }

        /// <summary>
        /// 设置当前option
        /// </summary>
        public void SetOptionValueByName(string name, object value)
        {
            OptionItem item = FindOption(name);
            if (item != null)
            {
                // Only a List<string> value is applied, and it is converted to a list of objects;
                // any other value type, or an unknown name, leaves the option unchanged.
                if (value is List<string>)
                {
                    var objValue = (value as List<string>).Cast<object>().ToList();
                    item.Value = objValue;
                }
            }
        }

        /// <summary>
        /// 设置匹配项对应单位
        /// </summary>
        /// <param name="lx">分部分项、措施项目</param>
        /// <param name="matchName">施工组织措施费项目、专业工程暂估价、总价项目</param>
        public void SetMatchValue(string lx, string matchName)
        {
            // First source for "MathTitle": the "ChangeCaption" entry of Others maps "Sbfb" to a
            // dictionary from item type to title, and the title for lx becomes a one-element
            // option value.
            var fitem = Others.Where(q=>q.Key== "ChangeCaption");
            if (fitem != null && fitem.Any())
            {
                var otherItem = fitem.FirstOrDefault();
                if (otherItem.Value != null && otherItem.Value.ContainsKey("Sbfb"))
                {
                    Dictionary<string, string> fieldItem = otherItem.Value["Sbfb"];
                    if (fieldItem != null && fieldItem.ContainsKey(lx))
                    {
                        var mItem = fieldItem[lx];
                        if (mItem != null)
                        {
                            // Writes through the static loaded instance rather than through this
                            // one.
                            ExcelFaConfigHelper._excelFaConfigHelper.SetOptionValueByName("MathTitle", new List<string> { mItem });
                        }
                    }
                }
            }

            // Second source: if the "Ys_Match" identifier has a match named matchName with an "lx"
            // condition, its comma-separated selected list replaces MathTitle, so this step wins
            // over the first when both apply.
            var matchItem = FindIdent("Ys_Match", matchName);
            if (matchItem != null)
            {
                if (matchItem.Ifes.ContainsKey("lx"))
                {
                    var ifitem=matchItem.Ifes["lx"];
                    if (!string.IsNullOrWhiteSpace(ifitem.Value))
                    {
                        var mItem = ifitem.Value.Split(','
);
                        if (mItem != null && mItem.Any())
                        {
                            ExcelFaConfigHelper._excelFaConfigHelper.SetOptionValueByName("MathTitle", mItem.ToList());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 判断是否选择
        /// </summary>
        public bool GetMatchValue(string lx, string matchName)
        {
            // Returns true only when lx equals one entry of the comma-separated selected value of
            // the match's "lx" condition, and the match's Use flag is set to the result. For
            // selected "分部分项,措施项目", lx "措施项目" gives true, but "分部分项, 措施项目" does not, since entries
            // are not trimmed.
            var identItem = FindIdent("Ys_Match", matchName);
            if (identItem != null)
            {
                if (identItem.Ifes.ContainsKey("lx"))
                {
                    var ifitem=identItem.Ifes["lx"];
                    if (!string.IsNullOrWhiteSpace(ifitem.Value))
                    {
                        var mItem = ifitem.Value.Split(',');
                        if (mItem != null && mItem.Any())
                        {
                            if (mItem.Any(p=>p==lx))
                            {
                                identItem.Use = true;
                                return true;
                            }
                        }
                    }
                }
                // Reached for any miss once the match exists, so Use is cleared; when there is no
                // such match, nothing is changed.
                identItem.Use = false;
            }
            return false;
        }
        

        /// <summary>
        /// 获取当前option
        /// </summary>
        public T GetOptionValueByName<T>(string name)
        {
            var item = FindOption(name);
            var existOption = ExistOption(name);
            if (item != null && existOption)
            {
                // The first element decides the type. An empty list yields null, fails the is-test
                // and gives default(T). Values read from XML are strings, so a Value of "3" read
                // as int returns 0; Cast throws if later elements are of another type.
                if (item.Value.FirstOrDefault() is T)
                {
                    var data = item.Value.Cast<T>().ToList();
                    return data[0];
                }
            }
            return default(T);
        }

        /// <summary>
        /// 返回Option组
        /// </summary>
        public List<T> GetOptionItemsByName<T>(string name)
        {
            var item = FindOption(name);
            var existOption = ExistOption(name);

            if (item != null && existOption)
            {
                if (item.Value.FirstOrDefault() is T)
                {
                    var data = item.Value.Cast<T>().ToList();
                    return data;
                }
            }
            // Returns null, not an empty list, when the option is missing or its first element is
            // not T.
            return null;
        }

        #endregion
        public override void Load(XElement element)
        {
            // Each call replaces all five dictionaries, so entries from an earlier load are
            // dropped.
            _idents = new Dictionary<string, IdentItem>();
            _specialOperates = new Dictionary<string, SpecialOperate>();
            _options = new Dictionary<string, OptionItem>();
            _cmbitems = new Dictionary<string, CmbItem>();
            _otherses = new Dictionary<string, Other>();
            // Only direct children are read, dispatched by local name. Unknown element names are
            // skipped, and a repeated name within one kind throws from Dictionary.Add.
            foreach (var item in element.Elements())
            {
                switch (item.Name.LocalName)
                {
                    case "Ident":
                        IdentItem identItem = new IdentItem(item);
                        _idents.Add(identItem.Name, identItem);
                        break;
                    case "SpecialOperate":
                        SpecialOperate so = new SpecialOperate(item);
                        _specialOperates.Add(so.Name, so);
                        break;
                    case "Option":
                        OptionItem option = new OptionItem(item);
                        _options.Add(option.Name, option);
                        break;
                    case "Cmbitem":
                        CmbItem cmbitem = new CmbItem(item);
                        _cmbitems.Add(cmbitem.Name, cmbitem);
                        break;
                    case "Other":
                        Other other = new Other(item);
                        _otherses.Add(other.Name, other);
                        break;
                    // These elements are built as Qcje and stored among Others under their own
                    // Name, sharing that key space with Other entries.
                    case "期初金额":
                        Qcje qcje = new Qcje(item);
                        this._otherses.Add(qcje.Name, qcje);
                        break;
                }
            }
        }

        public FaItem GetMatchOrDefaultFaItem(string caption)
        {
            // Tries an exact caption match first, then the rule captioned "默认", and otherwise
            // returns null.
            var item = Items.FirstOrDefault(q => q.Caption == caption);
            if (item == null)
            {
                item = Items.FirstOrDefault(q => q.Caption == "默认");
            }
            return item;
        }

        #region 清单识别窗口的方案
        private static ExcelFaConfigHelper _default;

        /// <summary>已载入的配置,没有时为空配置</summary>
        public static ExcelFaConfigHelper Instance
        {
            // The loaded singleton wins; otherwise one empty helper with an empty Items list is
            // created once and reused. Load never runs for that helper, so its dictionaries stay
            // null.
            get { return _excelFaConfigHelper ?? (_default ?? (_default = new ExcelFaConfigHelper { Items = new List<FaItem>() })); }
        }

        /// <summary>当前方案名</summary>
        public string FaName { get; set; }

        /// <summary>识别后各表的保存目录</summary>
        public string DtPath { get; set; }

        /// <summary>方案名 → sheet 名 → 该表的分部、单位名称</summary>
        public Dictionary<string, Dictionary<string, ExcelTabConfArrInfo>> TabArrInfo { get; set; } = new Dictionary<string, Dictionary<string, ExcelTabConfArrInfo>>();

        public List<FaMatchInfo> MatchInfos { get; set; } = new List<FaMatchInfo>();
        public List<FaRuleInfo> RuleInfo { get; set; } = new List<FaRuleInfo>();
        public List<FaIdentInfo> IdentInfo { get; set; } = new List<FaIdentInfo>();

        /// <summary>各方案(规则)的名称</summary>
        public List<FaRuleInfo> FaInfo
        {
            // Builds a new list on each read, with one entry per rule carrying only its caption as
            // Name; a null Items gives an empty list.
            get { return (Items ?? new List<FaItem>()).Select(i => new FaRuleInfo { Name = i.Caption }).ToList(); }
        }

        /// <summary>一个匹配模型:键、名称、匹配项(JSON)与工程名称的匹配</summary>
        public class FaMatchInfo
        {
            public string MatchKey { get; set; }
            public string MatchName { get; set; }
            public string MatchValue { get; set; }
            public string GCMatch { get; set; }
            public string GCMatchI { get; set; }
            public string GCMatchII { get; set; }
            public string GCMatchIII { get; set; }
        }

        /// <summary>一个识别规则(单选项):所属组、键、识别项名</summary>
        public class FaRuleInfo
        {
            public string Name { get; set; }
            public string RbGroup { get; set; }
            public string RbTag { get; set; }
            public string Identkey { get; set; }
        }

        /// <summary>识别项:可选的单项工程名(逗号分隔)与工程名称选项</summary>
        public class FaIdentInfo
        {
            public string Name { get; set; }
            public string ProjectDxInfo { get; set; }
            /// <summary>
            /// Kept out of Newtonsoft.Json serialization, so only Name and ProjectDxInfo are
            /// written.
            /// </summary>
            [Newtonsoft.Json.JsonIgnore]
            public OptionItem OptionItem { get; set; }
        }
        #endregion

        #region 单例
        /// <summary>
        /// Set only by GetExcelFaConfigHelper, and read by Instance, GclImportConfig and the match
        /// setters.
        /// </summary>
        private static ExcelFaConfigHelper _excelFaConfigHelper;//单例

        public static ExcelFaConfigHelper GclImportConfig => _excelFaConfigHelper;
        private static string _xmlPath;
        #endregion
        /// <summary>
        /// 得到相应的配制对象
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <returns></returns>
        public static ExcelFaConfigHelper GetExcelFaConfigHelper(string xmlPath)
        {
            try
            {
                // The path is stored before loading, so it changes even when the load fails.
                _xmlPath = xmlPath;
                _excelFaConfigHelper = GetXmlConfigHelperByPath<ExcelFaConfigHelper>(_xmlPath);
                _excelFaConfigHelper.File = _xmlPath;
            }
            catch (Exception exception)
            {
                // On failure the error is shown and the previous instance is returned, or null if
                // none was loaded. If the loader returned null, setting File throws inside the try
                // and the singleton is left null.
                ShowErrorMsg("加载配置文件出错:", exception);
            }
            return _excelFaConfigHelper;
        }
    }
}
