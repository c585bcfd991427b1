/*
 * Holds the calculation rules read from one XML rule file, plus helpers that gather calculated
 * values into InfoItem lists. HlTotalRuleTable.LoadFromFile loads the file, and DoRead refills the
 * table's five lists in place: two HlCalcRuleList lists (the second read is linked into the first
 * by BuildLink), the grouped JxzxCalcRuleGroup rules, a DeCalcRuleList and a VarList. Each rule
 * item fills itself from its element through Assign. GetJxzxRules then picks one group by tax mode
 * and stagnation, and caches it until another file is loaded or ReLoadDatasetValues runs.
 * InfoExtension finds, creates and adds to InfoItem entries by Name, using a three-slot AddType[]
 * to choose which values go in; InfoGroup wraps a named InfoItemList.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using RaldaZa.Utility;
using RaldaZa.QD2013.Util;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// A list of rule items with lookups by Mc or Bl. The new() constraint lets NewItem build items
    /// without knowing their concrete type.
    /// </summary>
    [Serializable]
    public class TotalRuleList<T> : List<T> where T : RuleItemBase, new()
    {
        /// <summary>
        /// Returns the first item whose Mc equals aName (flMc), or whose Bl equals it (any other
        /// FindType). Returns null when none matches. Duplicates are not rejected elsewhere, so
        /// later items with the same key are never returned.
        /// </summary>
        public T FindItem(string aName,
                          FindType aType = FindType.flMc)
        {
            return Find(item =>
            {
                if (aType == FindType.flMc)
                    return item.Mc == aName;
                else
                    return item.Bl == aName;
            });
        }

        /// <summary>
        /// Bounds-checked indexer: for a list of 3 items, index 2 returns the last item, while -1
        /// or 3 return null instead of throwing.
        /// </summary>
        public T GetItem(int aIndex)
        {
            if ((aIndex >= 0) && (aIndex < Count))
                return this[aIndex];
            return default(T);
        }

        public T NewItem()
        {
            return new T();
        }

        /// <summary>
        /// Builds an item, lets it read its own fields from element, and appends it. No check for
        /// an existing item with the same name is made, so reading the same element twice gives two
        /// entries.
        /// </summary>
        public T NewItem(XElement element)
        {
            T item = NewItem();
            item.Assign(element);
            Add(item);
            return item;
        }
    }

    [Serializable]
    public class HlCalcRuleList : TotalRuleList<HlCalcRuleItem>
    {
        public HlCalcRuleItem FindCalcItem(string aName)
        {
            return FindItem(aName, FindType.flMc);
        }

        public HlCalcRuleItem FindCalcItemByBl(string aName)
        {
            return FindItem(aName, FindType.flBl);
        }

        /// <summary>
        /// Links the list to itself, so each item's Sfnx resolves within this same list.
        /// </summary>
        public void BuildLink()
        {
            BuildLink(this);
        }

        /// <summary>
        /// Replaces each item's Sfnx with the item of qfCalcRuleList that has the same Mc. It
        /// becomes null when none is found. Each item's Sfnx must be non-null on entry, because its
        /// Mc is read first.
        /// </summary>
        public void BuildLink(HlCalcRuleList qfCalcRuleList)
        {
            ForEach(item =>
            {
                item.Sfnx = qfCalcRuleList.FindCalcItem(item.Sfnx.Mc);
            });
        }
    }

    [Serializable]
    public class DeCalcRuleItem : RuleItemBase
    {
        private HlTotalType fHlx;

        public HlTotalType Hlx
        {
            get { return fHlx; }
            set
            {
                fHlx = value;
            }
        }

        private string fHjlx;

        public string Hjlx
        {
            get { return fHjlx; }
            set
            {
                fHjlx = value;
            }
        }

        /// <summary>
        /// Reads the "type" value as an integer and casts it to HlTotalType, and reads the "hl"
        /// string, before the base class reads the shared fields.
        /// </summary>
        public override void Assign(XElement element)
        {
            Hlx = (HlTotalType)GetInt(element, "type");
            Hjlx = GetStr(element, "hl");
            base.Assign(element);
        }
    }

    public class JxzxCalcRuleItem : RuleItemBase
    {
        /// <summary>
        /// The price is parsed with the invariant culture, so "12.5" gives 12.5. A missing or
        /// unparsable value such as "12,5" leaves price at 0, because TryParse sets its out value
        /// to 0 on failure.
        /// </summary>
        public override void Assign(XElement element)
        {
            Bl = GetStr(element, "Bl");
            Clbh = GetStr(element, "Clbh");
            double price;
            double.TryParse(GetStr(element, "JZProvidePrice"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out price);
            JZProvidePrice = price;
            base.Assign(element);
        }

        /// <summary>
        /// 基准供应价：the machine's base supply price (0 when the rule gives none).
        /// </summary>
        public double JZProvidePrice { get; set; }

        /// <summary>
        /// 材料编号：the material the machine's price is worked out with (pushed on the calculation while it is)
        /// </summary>
        public string Clbh { get; set; }

        /// <summary>
        /// 计算公式：the rule's formula (Gzgs)
        /// </summary>
        public string Jsgs
        {
            get { return Nr2; }
        }
    }

    [Serializable]
    public class DeCalcRuleList : TotalRuleList<DeCalcRuleItem>
    {
    }

    [Serializable]
    public class JxzxCalcRuleList : List<JxzxCalcRuleGroup>
    {
        /// <summary>
        /// Each "Group" child becomes one JxzxCalcRuleGroup, in document order. A missing taxmode
        /// attribute leaves TaxMode null, and a missing or unparsable stagnated attribute gives
        /// false.
        /// </summary>
        public void Init(XElement groups)
        {
            // This list clears itself before loading. DoRead clears the other lists before adding
            // to them.
            Clear();
            foreach (XElement group in groups.Elements("Group"))
            {
                JxzxCalcRuleGroup grp = new JxzxCalcRuleGroup();
                grp.TaxMode = (string)group.Attribute("taxmode");
                bool stagnated;
                bool.TryParse((string)group.Attribute("stagnated"), out stagnated);
                grp.Stagnated = stagnated;
                foreach (XElement item in group.Elements())
                {
                    // Every child is read twice: once into the group itself and once into
                    // RuleItems. RuleItems[i] therefore comes from the same element as the group's
                    // item i.
                    grp.NewItem(item);
                    // The same rule as a line rule, whose code, content and formula the line's values are gathered by.
                    HlCalcRuleItem lineRule = new HlCalcRuleItem();
                    lineRule.Assign(item);
                    grp.RuleItems.Add(lineRule);
                }
                Add(grp);
            }
        }

        /// <summary>
        /// Parses a condition such as "&amp;taxmode='一般计税' &amp;&amp; stagnated == true". Splitting
        /// on "&amp;&amp;" gives two parts. The leading '&amp;' is trimmed from the first, and '='
        /// splitting with empty entries removed turns "stagnated == true" into the key "stagnated"
        /// and the value "true". Quotes are stripped from the taxmode value, and unknown keys or
        /// parts without '=' are skipped.
        /// </summary>
        public JxzxCalcRuleGroup GetMatchGroup(string condition)
        {
            string taxmode = null;
            string stagnated = null;
            if (!string.IsNullOrEmpty(condition))
            {
                foreach (string part in condition.Split(new[] { "&&" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = part.Trim().TrimStart('&').Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (pair.Length < 2)
                        continue;
                    string key = pair[0].Trim();
                    string val = pair[1].Trim().Trim('\'');
                    if (key == "taxmode")
                        taxmode = val;
                    else if (key == "stagnated")
                        stagnated = val;
                }
            }
            // Stagnated.ToString() gives "True" or "False", so the value is compared
            // case-insensitively. An empty condition leaves stagnated null, which never equals
            // either string, so the result is null. The first matching group wins.
            return Find(x => x.TaxMode == taxmode
                && string.Equals(x.Stagnated.ToString(), stagnated, StringComparison.OrdinalIgnoreCase));
        }
    }

    [Serializable]
    public class JxzxCalcRuleGroup : TotalRuleList<JxzxCalcRuleItem>
    {
        private string fTaxMode;

        public string TaxMode
        {
            get { return fTaxMode; }
            set
            {
                fTaxMode = value;
            }
        }

        private Boolean fStagnated;

        public Boolean Stagnated
        {
            get { return fStagnated; }
            set
            {
                fStagnated = value;
            }
        }

        /// <summary>
        /// True when any item's Mc equals ybh; GetRuleItem returns that first item, or null.
        /// </summary>
        public Boolean IsMatch(string ybh)
        {
            var r = Find(x => x.Mc == ybh);
            return r != null;
        }

        public JxzxCalcRuleItem GetRuleItem(string ybh)
        {
            return Find(x => x.Mc == ybh);
        }

        private readonly List<HlCalcRuleItem> _ruleItems = new List<HlCalcRuleItem>();

        /// <summary>
        /// The group's rules as line rules (HlCalcRuleItem), in the group's order.
        /// </summary>
        public List<HlCalcRuleItem> RuleItems
        {
            get { return _ruleItems; }
        }
    }

    [Serializable]
    public class VarItem : RuleItemBase
    {
        private VarJsType fJsx;

        public VarJsType Jsx
        {
            get { return fJsx; }
            set
            {
                fJsx = value;
            }
        }

        private string fJslx;

        public string Jslx
        {
            get { return fJslx; }
            set
            {
                fJslx = value;
            }
        }

        public override void Assign(XElement element)
        {
            Jsx = (VarJsType)GetInt(element, "jsx");
            Jslx = GetStr(element, "jslx");
            base.Assign(element);
        }
    }

    [Serializable]
    public class VarList : TotalRuleList<VarItem>
    {
    }

    [Serializable]
    public class HlTotalRuleTable
    {
        private string fVer;

        public string Ver
        {
            get { return fVer; }
            set
            {
                fVer = value;
            }
        }

        string curVer
        {
            get
            {
                return "3";
            }
        }

        HlCalcRuleList fHljslbb;

        public HlCalcRuleList Hljslbb
        {
            get { return fHljslbb; }
            set
            {
                fHljslbb = value;
            }
        }

        HlCalcRuleList fHljsb2;

        public HlCalcRuleList Hljsb2
        {
            get { return fHljsb2; }
            set
            {
                fHljsb2 = value;
            }
        }

        JxzxCalcRuleList fJxzxjsb;

        public JxzxCalcRuleList jxzxjsbList
        {
            get { return fJxzxjsb; }
            set
            {
                fJxzxjsb = value;
            }
        }

        DeCalcRuleList fDejslbb;

        public DeCalcRuleList Dejslbb
        {
            get { return fDejslbb; }
            set
            {
                fDejslbb = value;
            }
        }

        VarList fVars;

        public VarList VarsOperation
        {
            get { return fVars; }
            set
            {
                fVars = value;
            }
        }

        /// <summary>
        /// One cached group for each of the four pairs of tax mode (一般计税 or 简易计税) and stagnated or
        /// not. They are filled lazily by GetJxzxRules.
        /// </summary>
        JxzxCalcRuleGroup _cached_jxRule_tz_yb = null;
        JxzxCalcRuleGroup _cached_jxRule_not_tz_yb = null;
        JxzxCalcRuleGroup _cached_jxRule_tz_jy = null;
        JxzxCalcRuleGroup _cached_jxRule_not_tz_jy = null;

        /// <summary>
        /// When false, the next GetJxzxRules call drops all four cached groups before looking any
        /// up. It is set false when a file with another path is loaded and by ReLoadDatasetValues.
        /// </summary>
        bool _cachedjxruld = false;

        string _loadedFileName;

        /// <summary>
        /// Creates all five lists up front, because DoRead and ReLoadDatasetValues only clear and
        /// refill the existing instances and never create them.
        /// </summary>
        public HlTotalRuleTable()
        {
            Hljslbb = new HlCalcRuleList();
            Hljsb2 = new HlCalcRuleList();
            jxzxjsbList = new JxzxCalcRuleList();
            Dejslbb = new DeCalcRuleList();
            VarsOperation = new VarList();
        }

        /// <summary>
        /// Returns the group for the given pair, looked up by GetMatchGroup on first use and then
        /// served from its cache field. For example, yb with isStagnated false uses the condition
        /// with taxmode '一般计税' and stagnated false. Any non-null mode other than yb selects the
        /// '简易计税' groups. A null payTaxMode returns null. A lookup that found nothing leaves the
        /// field null, so it is tried again on the next call.
        /// </summary>
        public JxzxCalcRuleGroup GetJxzxRules(bool isStagnated, GcPayTaxMode payTaxMode)
        {
            if (!_cachedjxruld)
            {
                _cached_jxRule_tz_yb = null;
                _cached_jxRule_not_tz_yb = null;
                _cached_jxRule_tz_jy = null;
                _cached_jxRule_not_tz_jy = null;
                _cachedjxruld = true;
            }

            if (payTaxMode != null)
            {
                if (payTaxMode == GcPayTaxMode.yb)
                {
                    if (isStagnated)
                    {

                        if (_cached_jxRule_tz_yb == null)
                            _cached_jxRule_tz_yb = jxzxjsbList.GetMatchGroup("&taxmode='一般计税' && stagnated == true");
                        return _cached_jxRule_tz_yb;
                    }
                    else
                    {
                        if (_cached_jxRule_not_tz_yb == null)
                            _cached_jxRule_not_tz_yb = jxzxjsbList.GetMatchGroup("&taxmode='一般计税' && stagnated == false");
                        return _cached_jxRule_not_tz_yb;
                    }
                }
                else
                {
                    if (isStagnated)
                    {
                        if (_cached_jxRule_tz_jy == null)
                            _cached_jxRule_tz_jy = jxzxjsbList.GetMatchGroup("&taxmode='简易计税' && stagnated == true");
                        return _cached_jxRule_tz_jy;
                    }
                    else
                    {
                        if (_cached_jxRule_not_tz_jy == null)
                            _cached_jxRule_not_tz_jy = jxzxjsbList.GetMatchGroup("&taxmode='简易计税' && stagnated == false");
                        return _cached_jxRule_not_tz_jy;
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Filters lazily, so the items whose Yxpd is true are picked when the result is
        /// enumerated, not when this is called.
        /// </summary>
        public IEnumerable<HlCalcRuleItem> GetValidRules()
        {
            return Hljsb2.Where(item => item.Yxpd == true);
        }

        private string GetDefaultCalcRuleFileName()
        {
            return CxWebMisc.GetCalcRuleFilePath();
        }

        /// <summary>
        /// Works by element position, not by name. The root needs at least 41 children, and its
        /// 41st child needs at least 6 children, or indexing throws. The order matters: Hljsb2 is
        /// filled before Hljslbb so that BuildLink can resolve Hljslbb's Sfnx links into it.
        /// </summary>
        private void DoRead(XElement element)
        {
            Ver = GetVer(element);
            XElement[] Xels = element.Elements().ToArray();
            XElement SubtermEls = Xels[40];
            XElement[] Xels1 = SubtermEls.Elements().ToArray();
            XElement VaribleEls = Xels1[3];
            XElement TotalRuleEls = Xels1[4];
            XElement Group2Els = Xels1[5];

            XElement[] Xels2 = Xels[0].Elements().ToArray();
            HlCalcRuleList Hlsb2 = Hljsb2;
            Hlsb2.Clear();
            foreach (XElement Xe in Xels2)
                Hlsb2.NewItem(Xe);

            Xels2 = Xels[1].Elements().ToArray();
            HlCalcRuleList Hlslb = Hljslbb;
            Hlslb.Clear();
            foreach (XElement Xe in Xels2)
                Hlslb.NewItem(Xe);
            Hlslb.BuildLink(Hlsb2);

            JxzxCalcRuleList list = jxzxjsbList;
            // Init clears the group list itself, so unlike the other lists it is not cleared here.
            list.Init(Group2Els);

            DeCalcRuleList list2 = Dejslbb;
            list2.Clear();
            foreach (XElement Xe in TotalRuleEls.Elements())
                list2.NewItem(Xe);

            VarList vars = VarsOperation;
            vars.Clear();
            foreach (XElement Xe in VaribleEls.Elements())
                vars.NewItem(Xe);
        }

        /// <summary>
        /// XDocument.Load throws when the path cannot be read or parsed. _loadedFileName is set
        /// only after a successful read, so a failed load keeps the previous path.
        /// </summary>
        public void LoadFromFile()
        {
            string path = GetDefaultCalcRuleFileName();
            // The path is compared before reading, so the cached groups are dropped only when a
            // different file is loaded. Reloading the same path keeps them.
            if (_loadedFileName != path)
                _cachedjxruld = false;
            XDocument doc = XDocument.Load(path);
            XElement element = doc.Root;
            DoRead(element);
            // Called only after DoRead has refilled the lists from the new file.
            Bl_Hk_From_Sx_Manager.Instance.LoadPodRelationBls();
            _loadedFileName = path;
        }

        /// <summary>
        /// Reads the rule file again into emptied lists (ProjectCalcHelper.ReLoadHltotalRuleFile); without force, only
        /// when the file read last is another.
        /// </summary>
        public void ReLoadDatasetValues(bool force)
        {
            if (!force && _loadedFileName == GetDefaultCalcRuleFileName())
                return;
            // The lists are emptied before loading, so if LoadFromFile throws they stay empty
            // rather than keeping the old rules.
            Hljsb2.Clear();
            Hljslbb.Clear();
            Dejslbb.Clear();
            VarsOperation.Clear();
            _cachedjxruld = false;
            LoadFromFile();
        }

        /// <summary>
        /// Reads the text of the 7th child of the root's 41st child, the same element DoRead
        /// indexes, so it needs the same layout.
        /// </summary>
        private string GetVer(XElement element)
        {
            XElement[] Xels = element.Elements().ToArray();
            XElement SubtermEls = Xels[40];
            XElement[] Xels1 = SubtermEls.Elements().ToArray();
            return Xels1[6].Value;
        }

        
        /// <summary>
        /// Returns null when no file exists at filepath; otherwise it loads the document and reads
        /// its version.
        /// </summary>
        private string GetVer(string filepath)
        {
            if (File.Exists(filepath))
            {
                XDocument doc = XDocument.Load(filepath);
                XElement element = doc.Root;
                return GetVer(element);
            }
            return null;
        }

    }

    public static class InfoExtension
    {
        static readonly HlTotalType[] MyJeTypes = new HlTotalType[] { HlTotalType.hzje, HlTotalType.hzfy, HlTotalType.jsfy };

        /// <summary>
        /// An empty or null argument is ignored. With both given, Name and Caption must both match;
        /// with only one given, only that one is compared. With neither, nothing matches and the
        /// result is null.
        /// </summary>
        public static InfoItem FindItem(this List<InfoItem> list, string caption, string name)
        {
            bool isEqName = !string.IsNullOrEmpty(name);
            bool isEqCaption = !string.IsNullOrEmpty(caption);
            return list.Find(item =>
            {
                if (isEqName && isEqCaption)
                    return item.Name == name && item.Caption == caption;
                else if (isEqName)
                    return item.Name == name;
                else if (isEqCaption)
                    return item.Caption == caption;
                return false;
            });
        }

        /// <summary>
        /// Maps a total type to one slot of isAdd: zjf uses slot 0, jsf uses slot 1, and every
        /// other type uses slot 2. The result is true only when that slot is atYes. A null array or
        /// one with fewer than three entries gives false.
        /// </summary>
        private static bool CheckAddType(HlTotalType aType, AddType[] isAdd)
        {
            if (isAdd == null || isAdd.Length < 3)
                return false;
            bool addZz = false;
            switch (aType)
            {
                case HlTotalType.zjf:
                    addZz = isAdd[0] == AddType.atYes ? true : false;
                    break;
                case HlTotalType.jsf:
                    addZz = isAdd[1] == AddType.atYes ? true : false;
                    break;
                default:
                    addZz = isAdd[2] == AddType.atYes ? true : false;
                    break;
            }
            return addZz;
        }

        /// <summary>
        /// Adds value only when the slot for type allows it. For example, type jsf with addTypes
        /// {atNo, atYes, atNo} checks slot 1, finds atYes, and adds; with type zjf it checks slot 0
        /// and adds nothing.
        /// </summary>
        public static void AddValue(this List<InfoItem> aDestInfos,
                                    AddType[] addTypes, 
                                    HlTotalType type,
                          bool isAddLinks,
                          string caption,
                          string name,
                          InfoItemOriginType group,
                          double value,
                          HlCalcRuleItem ruleItem = null)
        {
            HlTotalType hlType = type;
            bool addZz = CheckAddType(hlType, addTypes);
            if (addZz)
            {
                aDestInfos.AddValue(isAddLinks, caption, name, group, value, ruleItem);
            }
        }

        /// <summary>
        /// Adds AInfo's Zjf, Jsf and Hzfy to the destination item with the same Name, each gated by
        /// its slot of IsAdd. Nothing is created: when no such item exists, or IsAdd has fewer than
        /// three slots, nothing happens.
        /// </summary>
        public static void AddInfo(this List<InfoItem> destInfos,
            InfoItem AInfo, AddType[] IsAdd, bool IsAddLinks = false)
        {
            string name = AInfo.Name;
            if (IsAdd != null && IsAdd.Length >= 3)
            {
                bool addZz = IsAdd[0] == AddType.atYes ? true : false;
                bool addJs = IsAdd[1] == AddType.atYes ? true : false;
                bool addHj = IsAdd[2] == AddType.atYes ? true : false;

                InfoItem destItem = destInfos.FindItem(name);
                // Items named "特征描述", "人工" or "主材" never receive these sums.
                if (destItem != null && name != "特征描述" && name != "人工" && name != "主材")
                {
                    if (addZz)
                        destItem.AddValue(IsAddLinks, "", "直接费", InfoItemOriginType.IsDefault, AInfo.Zjf);
                    if (addJs)
                        destItem.AddValue(IsAddLinks, "", "计价" + RaldaZa.Const.Static.ReplaceChanl("费"), InfoItemOriginType.IsDefault, AInfo.Jsf);
                    if (addHj)
                        destItem.AddValue(IsAddLinks, "", RaldaZa.Const.Static.ReplaceChanl("费用合计"), InfoItemOriginType.IsDefault, AInfo.Hzfy);
                }
            }
        }


        public static void AddInfo(this List<InfoItem> destInfos,
            IEnumerable<InfoItem> addInfoItems, AddType[] IsAdd, bool IsAddLinks = false)
        {
            foreach(var addInfoItem in addInfoItems)
            {
                AddInfo(destInfos, addInfoItem, IsAdd, IsAddLinks);
            }
        }

        public static InfoItem FindItem(this List<InfoItem> list, string name)
        {
            return list.Find(p => p.Name == name);
        }

        /// <summary>
        /// Searching with a null caption compares Name only. When nothing is found, NewItem
        /// searches by Name again and then adds a new item whose Caption is also name.
        /// </summary>
        public static InfoItem FindOrCreate(this List<InfoItem> list, string name)
        {
            return list.FindItem(null, name) ?? list.NewItem(name);
        }

        /// <summary>
        /// Returns the existing item with this Name if there is one, so calling it twice with the
        /// same name gives the same item and adds only one.
        /// </summary>
        public static InfoItem NewItem(this List<InfoItem> list, string name)
        {
            InfoItem InfoItem = list.FindItem(name);
            if (InfoItem == null)
            {
                InfoItem = new InfoItem();
                InfoItem.Name = name;
                InfoItem.Caption = name;
                list.Add(InfoItem);
            }
            return InfoItem;
        }

        /// <summary>
        /// An existing item with the same Name keeps its values and only takes infoItem's Caption.
        /// Otherwise a new InfoItem built from infoItem is appended.
        /// </summary>
        public static InfoItem AddCopys(this List<InfoItem> list, InfoItem infoItem)
        {
            InfoItem InfoItem = list.FindItem(infoItem.Name);
            if (InfoItem == null)
            {
                InfoItem = new InfoItem(infoItem);
                list.Add(InfoItem);
            } else {
                InfoItem.Caption = infoItem.Caption;
            }
            return InfoItem;
        }

        public static void AddCopys(this List<InfoItem> list, IEnumerable<InfoItem> copyItems)
        {
            foreach (var item in copyItems)
            {
                list.AddCopys(item);
            }
        }

        /// <summary>
        /// Keys the entry by the rule's Bl, which becomes both its Name and its Caption. An
        /// existing entry only has its Caption reset to Bl.
        /// </summary>
        public static InfoItem AddCopys(this List<InfoItem> list, HlCalcRuleItem calcRuleItem)
        {
            InfoItem infoItem = list.FindItem(calcRuleItem.Bl);
            if (infoItem == null)
            {
                infoItem = new InfoItem();
                infoItem.Name = calcRuleItem.Bl;
                infoItem.Caption = calcRuleItem.Bl;
                list.Add(infoItem);
            }
            else
            {
                infoItem.Caption = calcRuleItem.Bl;
            }
            return infoItem;
        }

        public static void AddCopys(this List<InfoItem> list, IEnumerable<HlCalcRuleItem> copyItems)
        {
            foreach (var item in copyItems)
            {
                list.AddCopys(item);
            }
        }

        /// <summary>
        /// With a ruleItem, the target entry is found or created by ruleItem.Bl and the name
        /// argument plays no part in the lookup. Without one, the entry is found or created by
        /// name. Either way, the value is then added through that entry's own AddValue.
        /// </summary>
        public static void AddValue(this List<InfoItem> list,
                              bool isAddLinks,
                              string caption,
                              string name,
                              InfoItemOriginType origin,
                              double value,
                              HlCalcRuleItem ruleItem = null)
        {
            InfoItem InfoItem = null;
            if (ruleItem != null)
                InfoItem = list.AddCopys(ruleItem);
            else
                InfoItem = list.NewItem(name);
            InfoItem.AddValue(isAddLinks, caption, name, origin, value, ruleItem);
        }

        /// <summary>
        /// Calls Mutiply with value on every item; the default factor 1.00 is passed when none is
        /// given.
        /// </summary>
        public static void Multiply(this IEnumerable<InfoItem> list, double value = 1.00)
        {
            list.ForEach(item => item.Mutiply(value));
        }

        /// <summary>
        /// Rounds twelve money and quantity fields of every item, Clsl included, with
        /// RoundHelper.SetWs, wsHj and MathRounding.Four5.
        /// </summary>
        public static void FormatWs(this IEnumerable<InfoItem> list, int wsHj)
        {
            list.ForEach(item =>
            {
                item.Zjf = RoundHelper.SetWs(item.Zjf, wsHj, MathRounding.Four5);
                item.Jsf = RoundHelper.SetWs(item.Jsf, wsHj, MathRounding.Four5);
                item.Hzfy = RoundHelper.SetWs(item.Hzfy, wsHj, MathRounding.Four5);
                item.Jfhj = RoundHelper.SetWs(item.Jfhj, wsHj, MathRounding.Four5);
                item.Glf = RoundHelper.SetWs(item.Glf, wsHj, MathRounding.Four5);
                item.Lrf = RoundHelper.SetWs(item.Lrf, wsHj, MathRounding.Four5);
                item.Sbf = RoundHelper.SetWs(item.Sbf, wsHj, MathRounding.Four5);
                item.Fbkzf = RoundHelper.SetWs(item.Fbkzf, wsHj, MathRounding.Four5);
                item.Sg = RoundHelper.SetWs(item.Sg, wsHj, MathRounding.Four5);
                item.Jx = RoundHelper.SetWs(item.Jx, wsHj, MathRounding.Four5);
                item.JsglycJzjfz = RoundHelper.SetWs(item.JsglycJzjfz, wsHj, MathRounding.Four5);
                item.Clsl = RoundHelper.SetWs(item.Clsl, wsHj, MathRounding.Four5);
            });
        }
    }

    public class InfoGroup : IDisposable, IInfoGroup
    {
        private string fName;

        public string Name
        {
            get { return fName; }
            set
            {
                fName = value;
            }
        }

        public InfosGroupType InfoGroupType;

        private InfoItemList fInfoItemList;

        public InfoItemList Items
        {
            get { return fInfoItemList; }
            set
            {
                fInfoItemList = value;
            }
        }

        public InfoGroup()
        {
            Items = new InfoItemList();
        }

        public InfoGroup(InfoGroup info)
        {
            Items = new InfoItemList();
            Assign(info);
        }

        /// <summary>
        /// Clears and disposes the item list, then sets Items to null. After this, GetInfoItems
        /// returns null, and Assign or CopyItemList on this group would fail.
        /// </summary>
        public void Dispose()
        {
            if (Items != null)
            {
                Items.Clear();
                Items.Dispose();
                Items = null;
            }
        }

        public IEnumerable<IInfoItem> GetInfoItems()
        {
            return Items;
        }

        /// <summary>
        /// Appends the source's items to whatever this group already holds rather than replacing
        /// them, and adds the same item objects rather than copies. SubName and Ident are not
        /// copied.
        /// </summary>
        public void Assign(InfoGroup infoGroup)
        {
            this.Name = infoGroup.Name;
            InfoGroupType = infoGroup.InfoGroupType;
            Items.AddRange(infoGroup.Items);
        }

        /// <summary>
        /// Because Assign adds the same item objects, the clone shares its items with this group,
        /// and changing one item's values shows in both.
        /// </summary>
        public InfoGroup Clone()
        {
            InfoGroup infoGroup = new InfoGroup();
            infoGroup.Assign(this);
            return infoGroup;
        }

        /// <summary>
        /// 子名称：groups of one Name are told apart by it (InfoGroupExtension.AddCopys)
        /// </summary>
        public string SubName { get; set; }

        /// <summary>
        /// 标识：the calculated object whose items the group keeps (CalcedInfo.PushCurIDentInfo)
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// The group's items become copies of the items of list.
        /// </summary>
        public void CopyItemList(List<InfoItem> list)
        {
            // Unlike Assign, this replaces the current items and adds a Clone of each item, so
            // later changes to list's items do not reach the group.
            Items.Clear();
            foreach (InfoItem item in list)
                Items.Add(item.Clone());
        }
    }
}
