/*
 * Reads a conversion configuration XML into groups of conversion items, tests ration codes against
 * the code patterns of groups and items, and applies or takes back 工日换算 on a bill item's rations.
 * CgHsHelper.Load builds CgHsGroup and CgHsItem objects and registers each group in the static
 * CgHsGroup.dic. CghsUtils.HsHelper holds one helper loaded from CgHs.xml. BmCodeMatchFactory
 * turns pattern strings into range, wildcard or regex matchers; these are built lazily and dropped
 * whenever a pattern property is set. A group's conversion runs in order: CommitCnsItem records
 * ticked rations per bill item, Analysis multiplies their labour lines and logs the factor, and
 * CommitHsItem divides by the logged factors and removes those logs.
 */
using RaldaZa.QD2013.QDCommon;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDBusiness
{

    /// <summary>
    /// Holds the groups read from one configuration file; each Load replaces the list.
    /// </summary>
    public class CgHsHelper
    {
        private string _path;
        private List<CgHsGroup> _hsGroups;

        public CgHsHelper()
        {
            _hsGroups = new List<CgHsGroup>();
        }

        public CgHsHelper(string path)
            : this()
        {
            Load(path);
        }

        public List<CgHsGroup> HsGroups
        {
            get { return _hsGroups; }
            private set { _hsGroups = value; }
        }

        public void Load(string path)
        {
            _path = path;
            // The list is reset before any check, so a null or empty path, a missing file or a
            // document without a root leaves an empty list rather than the previous groups.
            HsGroups = new List<CgHsGroup>();
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return;
            }

            // Malformed XML makes XDocument.Load throw, after the group list has already been
            // cleared.
            XDocument document = XDocument.Load(path);
            if (document.Root == null)
            {
                return;
            }

            foreach (XElement groupElement in document.Root.Elements("Group"))
            {
                CgHsGroup group = new CgHsGroup();
                // A missing attribute casts to null, so any of these string properties may be
                // null.
                group.Name = (string)groupElement.Attribute("Name");
                group.Bmfw = (string)groupElement.Attribute("Bmfw");
                group.Group = (string)groupElement.Attribute("Group");
                group.ExcludeFw = (string)groupElement.Attribute("ExcludeFw");

                string xmlb = (string)groupElement.Attribute("XMLB");
                if (!string.IsNullOrEmpty(xmlb))
                {
                    // Both ASCII and full-width commas separate entries, and empty entries are
                    // dropped before trimming, so "a， b,,c" gives a, b and c.
                    group.XMLB.AddRange(xmlb.Split(new[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => s.Trim()));
                }

                foreach (XElement itemElement in groupElement.Elements("Item"))
                {
                    CgHsItem item = new CgHsItem();
                    item.Name = (string)itemElement.Attribute("Name");
                    item.Exp = (string)itemElement.Attribute("Exp");
                    item.Debh = (string)itemElement.Attribute("Debh");
                    item.Dw = (string)itemElement.Attribute("Dw");
                    item.Qdbh = (string)itemElement.Attribute("Qdbh");
                    item.Qdmc = (string)itemElement.Attribute("Qdmc");
                    item.Qddw = (string)itemElement.Attribute("Qddw");
                    item.Nr = (string)itemElement.Attribute("Nr");
                    item.ExcludeFw = (string)itemElement.Attribute("ExcludeFw");

                    double xs;
                    // The invariant culture reads "1.2" as 1.2 whatever the system locale; a
                    // missing or unparseable value leaves Xs at 0, and ItemsFor ignores such
                    // items.
                    if (double.TryParse((string)itemElement.Attribute("Xs"), NumberStyles.Any, CultureInfo.InvariantCulture, out xs))
                    {
                        item.Xs = xs;
                    }

                    group.HsItems.Add(item);
                }

                HsGroups.Add(group);
                // The key is the upper-cased CGUID when set, else the name (empty for a nameless
                // group); a later group with the same key replaces the earlier one. Load never
                // clears this static dictionary, so entries from earlier loads remain.
                CgHsGroup.dic[string.IsNullOrEmpty(group.CGUID) ? group.Name ?? string.Empty : group.CGUID.ToUpper()] = group;
            }
        }

        /// <summary>
        /// The query is deferred: groups are tested when the result is enumerated, against HsGroups
        /// as it is then; a group qualifies when its Bmfw takes the code and its ExcludeFw does
        /// not.
        /// </summary>
        public IEnumerable<CgHsGroup> GetMatchedItems(string rationBh, string specialtyName)
        {
            return HsGroups.Where(hsItem => hsItem.IsMatch(rationBh));
        }

        /// <summary>
        /// Scans groups in list order and returns the first item whose Debh equals the code
        /// exactly, case-sensitively, or null when none does.
        /// </summary>
        public CgHsItem GetItemByRationBh(string rationBh)
        {
            foreach (CgHsGroup group in HsGroups)
            {
                CgHsItem item = group.HsItems.FirstOrDefault(p => p.Debh == rationBh);
                if (item != null)
                {
                    return item;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// One conversion: a factor Xs, an optional exclusion pattern and, when Debh is set, a tie to a
    /// single ration code (see ItemsFor).
    /// </summary>
    public class CgHsItem
    {
        private string _name;
        private string _exp;
        private string _debh;
        private string _dw;
        private string _qdbh;
        private string _qdmc;
        private string _qddw;
        private string _nr;
        private double _xs;
        private string _excludeFw;
        /// <summary>
        /// Matchers built from ExcludeFw on the first IsMatch; null means they have not been built
        /// yet.
        /// </summary>
        private List<BmCodeMatchBaseItem> _excludeMatchs;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        public string Debh
        {
            get { return _debh; }
            set { _debh = value; }
        }

        public string Dw
        {
            get { return _dw; }
            set { _dw = value; }
        }

        public string Qdbh
        {
            get { return _qdbh; }
            set { _qdbh = value; }
        }

        public string Qdmc
        {
            get { return _qdmc; }
            set { _qdmc = value; }
        }

        public string Qddw
        {
            get { return _qddw; }
            set { _qddw = value; }
        }

        public string Nr
        {
            get { return _nr; }
            set { _nr = value; }
        }

        public double Xs
        {
            get { return _xs; }
            set { _xs = value; }
        }

        public string ExcludeFw
        {
            get { return _excludeFw; }
            set
            {
                _excludeFw = value;
                // Clearing the cache makes the next IsMatch rebuild the matchers from the new
                // pattern.
                _excludeMatchs = null;
            }
        }

        /// <summary>
        /// A code passes unless some exclusion matcher takes it; with a null or empty ExcludeFw the
        /// list is empty, so every code passes, null included.
        /// </summary>
        public bool IsMatch(string rationBh)
        {
            if (_excludeMatchs == null)
            {
                Expand();
            }
            return !_excludeMatchs.Any(p => p.IsMatch(rationBh));
        }

        private void Expand()
        {
            _excludeMatchs = BmCodeMatchFactory.Generate(ExcludeFw);
        }

        public CgHsItem()
        {
        }
    }

    /// <summary>
    /// A set of conversion items that applies to ration codes inside Bmfw and outside ExcludeFw; it
    /// also carries the dialog's commit state for each bill item.
    /// </summary>
    public class CgHsGroup
    {
        /// <summary>
        /// Matchers from Bmfw and ExcludeFw; null until the first IsMatch, and reset by the pattern
        /// setters.
        /// </summary>
        private List<BmCodeMatchBaseItem> _matchs;
        private List<BmCodeMatchBaseItem> _excludeMatchs;
        private string _name;
        private string _bmfw;
        private List<CgHsItem> _hsItems;
        private string _group;
        private List<string> _xmlb;
        private string _excludeFw;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Bmfw
        {
            get { return _bmfw; }
            set
            {
                _bmfw = value;
                _matchs = null;
            }
        }

        public List<CgHsItem> HsItems
        {
            get { return _hsItems; }
            set { _hsItems = value; }
        }

        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public List<string> XMLB
        {
            get { return _xmlb; }
            set { _xmlb = value; }
        }

        public string ExcludeFw
        {
            get { return _excludeFw; }
            set
            {
                _excludeFw = value;
                _excludeMatchs = null;
            }
        }

        public CgHsGroup()
        {
            _hsItems = new List<CgHsItem>();
            _xmlb = new List<string>();
        }

        /// <summary>
        /// Both lists are rebuilt together, so setting either pattern rebuilds both on next use.
        /// </summary>
        private void Expand()
        {
            _matchs = BmCodeMatchFactory.Generate(Bmfw);
            _excludeMatchs = BmCodeMatchFactory.Generate(ExcludeFw);
        }

        /// <summary>
        /// A code needs at least one Bmfw match, so a group with an empty Bmfw matches nothing.
        /// With Bmfw "1-1~1-9" and ExcludeFw "1-5", "1-3" matches and "1-5" does not.
        /// </summary>
        public bool IsMatch(string rationBh)
        {
            if (_matchs == null || _excludeMatchs == null)
            {
                Expand();
            }
            return _matchs.Any(p => p.IsMatch(rationBh)) && !_excludeMatchs.Any(p => p.IsMatch(rationBh));
        }

        /// <summary>
        /// The group's key, matched case-insensitively by the conversion dialog (GrHsForm) when it
        /// preselects a group; empty when not set.
        /// </summary>
        public string CGUID { get; set; } = string.Empty;

        /// <summary>
        /// True hides the group from the conversion dialog's group buttons.
        /// </summary>
        public bool CNotDisplay { get; set; }

        /// <summary>
        /// The groups loaded from the configuration (CgHsHelper.Load), by key (CGUID, else name): 显示全部换算 lists them.
        /// </summary>
        public static Dictionary<string, CgHsGroup> dic = new Dictionary<string, CgHsGroup>();

        /// <summary>
        /// The step maker of the bill page that opened the dialog: converts the rations given by the change given
        /// (which alters a ration's lines and gives its log's text) as one step of the history. Without one a run
        /// changes the lines and logs directly.
        /// </summary>
        public static Func<List<Model.XmItem>, Model.HsType, Func<Model.XmItem, string>, bool> RunConversion { get; set; }

        /// <summary>
        /// The rations committed for conversion, by bill item; copies of a group share them (Copy).
        /// </summary>
        private Dictionary<Model.XmItem, List<Model.XmItem>> _committed = new Dictionary<Model.XmItem, List<Model.XmItem>>();

        /// <summary>
        /// XMLB and HsItems become new lists holding the same item objects, while _committed is the
        /// same dictionary, so commits made through either copy are seen by both. The pattern
        /// setters also clear this copy's match caches.
        /// </summary>
        public void Copy(CgHsGroup group)
        {
            this.Name = group.Name;
            this.Bmfw = group.Bmfw;
            this.Group = group.Group;
            this.ExcludeFw = group.ExcludeFw;
            this.XMLB = new List<string>(group.XMLB);
            this.HsItems = new List<CgHsItem>(group.HsItems);
            this.CGUID = group.CGUID;
            this.CNotDisplay = group.CNotDisplay;
            this._committed = group._committed;
        }

        /// <summary>
        /// Commits the ticked rations (among those given) of the bill item for conversion; false when none of its
        /// rations is ticked.
        /// </summary>
        public bool CommitCnsItem(Model.XmItem qdItem, IEnumerable<Model.XmItem> rations)
        {
            // Keeps the bill item's own rations in their order; null rations gives an empty list
            // and false. Any earlier commit for the same bill item is overwritten.
            var own = qdItem.XmItems.Cast<Model.XmItem>().Where(de => rations != null && rations.Contains(de)).ToList();
            _committed[qdItem] = own;
            return own.Count > 0;
        }

        /// <summary>
        /// The conversion items that apply to a ration: the group's own that take its code, or, for a group without
        /// items (the dialog's 换算功能组), those of the configured groups that take it.
        /// </summary>
        private IEnumerable<CgHsItem> ItemsFor(Model.XmItem ration)
        {
            // A group without items falls back to the shared helper, whose first use loads
            // CgHs.xml.
            IEnumerable<CgHsItem> items = this.HsItems.Count > 0 ? this.HsItems
                : CghsUtils.HsHelper.GetMatchedItems(ration.BH, null).SelectMany(group => group.HsItems);
            // An item with Xs 1.2 and empty Debh applies to any code that its exclusion does not
            // take, while Debh "1-5" limits it to code "1-5". Items with factor 0 are dropped,
            // which keeps later products and divisions nonzero.
            return items.Where(item => item.Xs != 0 && item.IsMatch(ration.BH) && (string.IsNullOrEmpty(item.Debh) || item.Debh == ration.BH)).ToList();
        }

        /// <summary>
        /// 工日换算 of the bill item's committed rations: each ration's labour lines (人工) take the product of the
        /// factors (Xs) of its conversion items; the log names the items and the factor. One step for the bill.
        /// </summary>
        public void Analysis(Model.XmItem qdItem)
        {
            List<Model.XmItem> rations;
            // A bill item that was never committed is left alone.
            if (!_committed.TryGetValue(qdItem, out rations))
                return;
            // Rations with no applicable item are dropped here, so they get neither a change nor a
            // log.
            rations = rations.Where(de => ItemsFor(de).Any()).ToList();
            if (rations.Count == 0)
                return;
            Run(rations, ration =>
            {
                var items = ItemsFor(ration).ToList();
                // Factors multiply together: items with Xs 1.2 and 1.5 give 1.8.
                double factor = items.Aggregate(1.0, (product, item) => product * item.Xs);
                foreach (Model.HLItem line in ration.HLItems)
                {
                    // Labour lines are those whose LB starts with 人; other lines keep their
                    // quantity.
                    if (!string.IsNullOrEmpty(line.LB) && line.LB.StartsWith("人"))
                        line.SL = line.SL * factor;
                }
                // The "R" format writes a factor that parses back to the same double, so
                // CommitHsItem divides by exactly what was multiplied. For example: "工日换算 A B
                // 人工数量×1.8".
                return "工日换算 " + string.Join(" ", items.Select(item => item.Name)) + " 人工数量×" + factor.ToString("R", CultureInfo.InvariantCulture);
            });
        }

        /// <summary>
        /// A bill item none of whose rations is ticked: its rations' 工日换算 are taken back.
        /// </summary>
        public void CommitCg0Document(Model.XmItem qdItem)
        {
            // Null rations means every rations of the bill item that carries a labour-factor log.
            CommitHsItem(qdItem, null);
        }

        /// <summary>
        /// Takes back the 工日换算 of the bill item's rations (all of them when rations is null): their labour lines
        /// are divided by the factors logged and those logs are removed.
        /// </summary>
        public void CommitHsItem(Model.XmItem qdItem, IEnumerable<Model.XmItem> rations)
        {
            if (qdItem == null)
                return;
            // Only GrHs logs containing 人工数量× count. The 取消工日换算 log written on take-back lacks
            // that text, so it is never undone a second time.
            Func<Model.XmItem, List<Model.DePubHsLog>> logsOf = ration => ration.DeHs == null || ration.DeHs.DePubHsLogs == null ? new List<Model.DePubHsLog>()
                : ration.DeHs.DePubHsLogs.Cast<Model.DePubHsLog>().Where(log => log.HsType == Model.HsType.GrHs && log.HsName != null && log.HsName.Contains("人工数量×")).ToList();
            var converted = qdItem.XmItems.Cast<Model.XmItem>().Where(de => (rations == null || rations.Contains(de)) && logsOf(de).Count > 0).ToList();
            if (converted.Count == 0)
                return;
            Run(converted, ration =>
            {
                foreach (Model.DePubHsLog log in logsOf(ration))
                {
                    double factor;
                    // Takes the text after the last ×, so "工日换算 A 人工数量×1.8" yields "1.8".
                    string text = log.HsName.Substring(log.HsName.LastIndexOf('×') + 1);
                    // When the factor cannot be parsed or is zero, the lines stay unchanged, but
                    // the log is still removed below.
                    if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out factor) && factor != 0)
                    {
                        foreach (Model.HLItem line in ration.HLItems)
                        {
                            if (!string.IsNullOrEmpty(line.LB) && line.LB.StartsWith("人"))
                                line.SL = line.SL / factor;
                        }
                    }
                    // logsOf builds a new list, so removing from DePubHsLogs inside this loop does
                    // not disturb the enumeration. Stacked logs such as ×1.2 then ×1.5 are each
                    // divided out in turn.
                    ration.DeHs.DePubHsLogs.Remove(log);
                }
                return "取消工日换算";
            });
        }

        /// <summary>
        /// When RunConversion is set, the whole run, including calling change and logging, is
        /// handed to it and nothing is done here. Otherwise each ration is changed and then given a
        /// GrHs log with the text the change returned.
        /// </summary>
        private static void Run(List<Model.XmItem> rations, Func<Model.XmItem, string> change)
        {
            if (RunConversion != null)
            {
                RunConversion(rations, Model.HsType.GrHs, change);
                return;
            }
            foreach (Model.XmItem ration in rations)
            {
                string text = change(ration);
                // The log holders are created only after the change has run. CommitHsItem's change
                // reads them, but it only runs on rations that already have logs.
                if (ration.DeHs == null)
                    ration.DeHs = new Model.DeHs(ration);
                if (ration.DeHs.DePubHsLogs == null)
                    ration.DeHs.DePubHsLogs = new Model.ElementList<Model.DePubHsLog>();
                ration.DeHs.NewHsLog(Model.HsType.GrHs, text);
            }
        }
    }

    /// <summary>
    /// One code test produced by BmCodeMatchFactory from a part of a pattern string.
    /// </summary>
    public abstract class BmCodeMatchBaseItem
    {
        public abstract bool IsMatch(string str);

        protected BmCodeMatchBaseItem()
        {
        }
    }

    public class BmCodeMatchRangeItem : BmCodeMatchBaseItem
    {
        private readonly string _bm1;
        private readonly string _bm2;

        public BmCodeMatchRangeItem(string bm1, string bm2)
        {
            _bm1 = bm1;
            _bm2 = bm2;
        }

        public override bool IsMatch(string str)
        {
            if (str == null)
            {
                return false;
            }
            // Inclusive ordinal range: "1-10~1-20" takes "1-15" and also "1-100", since ordinal
            // comparison goes character by character, not by number.
            return string.CompareOrdinal(str, _bm1) >= 0 && string.CompareOrdinal(str, _bm2) <= 0;
        }
    }

    public class BmCodeMatchWildcardsItem : BmCodeMatchBaseItem
    {
        private string _matchstr;

        public BmCodeMatchWildcardsItem(string matchstr)
        {
            _matchstr = matchstr;
        }

        public override bool IsMatch(string str)
        {
            if (str == null || _matchstr == null)
            {
                return false;
            }
            // Regex.Escape turns * and ? into \* and \?, which become .* and . here. The anchors
            // require the whole code to match, so "1-?*" matches "1-5" and "1-52" but not "1-" or
            // "21-5".
            string pattern = "^" + Regex.Escape(_matchstr).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return Regex.IsMatch(str, pattern);
        }
    }

    public class BmCodeMatchRegxItem : BmCodeMatchBaseItem
    {
        private string _matchstr;

        public BmCodeMatchRegxItem(string matchstr)
        {
            _matchstr = matchstr;
        }

        public override bool IsMatch(string str)
        {
            if (str == null || _matchstr == null)
            {
                return false;
            }
            // The pattern is used as written; it starts with ^ but is not end-anchored unless it
            // ends with $, so "^1-5" also takes "1-52".
            return Regex.IsMatch(str, _matchstr);
        }
    }

    public static class BmCodeMatchFactory
    {
        public static List<BmCodeMatchBaseItem> Generate(string matchstr)
        {
            List<BmCodeMatchBaseItem> result = new List<BmCodeMatchBaseItem>();
            // A null or empty pattern yields an empty list. Group matching then fails every code,
            // while exclusion lists then exclude nothing.
            if (string.IsNullOrEmpty(matchstr))
            {
                return result;
            }

            // Splitting comes before classification, so no part, a regex included, can contain a
            // comma or semicolon, ASCII or full-width.
            string[] parts = matchstr.Split(new[] { ',', '，', ';', '；' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string rawPart in parts)
            {
                string part = rawPart.Trim();
                if (part.Length == 0)
                {
                    continue;
                }

                // ^ is tested first, so a regex containing ~ stays a regex.
                if (part.StartsWith("^"))
                {
                    result.Add(new BmCodeMatchRegxItem(part));
                }
                else if (part.Contains("~"))
                {
                    string[] range = part.Split('~');
                    // Only the first and last pieces count: "a~b~c" is the range a to c, and "~b"
                    // runs from the empty string to b.
                    result.Add(new BmCodeMatchRangeItem(range[0].Trim(), range[range.Length - 1].Trim()));
                }
                else
                {
                    result.Add(new BmCodeMatchWildcardsItem(part));
                }
            }
            return result;
        }
    }
    public static class CghsUtils
    {
        private static CgHsHelper _hsHelper;
        public static CgHsHelper HsHelper
        {
            get
            {
                if (_hsHelper == null)
                {
                    // Built on first access from CgHs.xml in the application's base directory. A
                    // missing file gives an empty helper, and the file is not read again
                    // afterwards.
                    _hsHelper = new CgHsHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CgHs.xml"));
                }
                return _hsHelper;
            }
        }
    }

    /// <summary>
    /// Indexes the items loaded by the XML configuration base class by their code Bh.
    /// </summary>
    public class CrHsHelper : XmlConfigHelper<CrHsItem>
    {
        /// <summary>
        /// Rebuilt on each Load; keys use the default case-sensitive string comparison.
        /// </summary>
        private Dictionary<string, CrHsItem> HsItems;

        /// <summary>
        /// Returns null for a null code or a code with no item.
        /// </summary>
        public CrHsItem GetHsItem(string debh)
        {
            CrHsItem item;
            if (HsItems != null && debh != null && HsItems.TryGetValue(debh, out item))
            {
                return item;
            }
            return null;
        }

        public bool HasHsItem(string debh)
        {
            return HsItems != null && debh != null && HsItems.ContainsKey(debh);
        }

        public override void Load(XElement element)
        {
            // base.Load fills Items first, and the index is then built from them.
            base.Load(element);
            HsItems = new Dictionary<string, CrHsItem>();
            if (Items == null)
            {
                return;
            }
            foreach (CrHsItem item in Items)
            {
                if (item != null && item.Bh != null)
                {
                    // Items without a code (Bh) are skipped, and for a duplicate code the later
                    // item replaces the earlier one.
                    HsItems[item.Bh] = item;
                }
            }
        }

        public CrHsHelper()
        {
            HsItems = new Dictionary<string, CrHsItem>();
        }
    }
}
