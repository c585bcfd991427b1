/*
 * Looks up material match entries loaded by the XML base helper. A name is matched by upper-casing
 * it and testing each entry through McMatchItem.IsMatched, and a code is matched against each
 * entry's Bl exactly. Load takes the entries from the base, reads the IsEqual flag and fills a
 * Bl-keyed map of entries whose code holds an L. The lookups choose among several matches by a
 * requested code or abbreviation or by the IsEqual flag, and otherwise take the first match in
 * load order. McMatchUtils keeps two separate shared instances, each created on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class McMatchHelper : XmlConfigHelper<McMatchItem>
    {
        /// <summary>
        ///     L1(木)L2(设备)L3(水)L4(电)这些编码匹配到规定的编码的
        ///     材料名 规定编码  key 与 材料编码 关联起来获取 规定编码 规定名称
        /// </summary>
        Dictionary<string, McMatchItem> BlMatchList;

        /// <summary>
        ///     是否还原编码
        /// </summary>
        public bool IsEqual { get; set; }

        public McMatchHelper()
            : this(string.Empty)
        {
        }

        public McMatchHelper(string path) : base(path)
        {
        }

        public override void Load(XElement element)
        {
            base.Load(element);
            // Only the exact text True sets IsEqual and any other value clears it; a missing
            // attribute leaves the value from the last load.
            XAttribute isequal = element.Attribute("IsEqual");
            if(isequal!=null)
                IsEqual = isequal.Value == "True";
            // The map is reused across loads and cleared, so entries from an earlier file do not
            // survive a reload.
            if (BlMatchList == null)
                BlMatchList = new Dictionary<string, McMatchItem>();
            else
                BlMatchList.Clear();

            foreach (var item in base.Items)
            {
                // Only codes holding an upper-case L are kept, and for a repeated code the first
                // entry in load order wins.
                if (item.Bl.Contains("L") && !BlMatchList.ContainsKey(item.Bl))
                    BlMatchList.Add(item.Bl, item);
            }
        }

        public McMatchItem GetMatched(string mc)
        {
            // The name is upper-cased first and IsMatched compares case-sensitively, so plain
            // entry Mc values are expected in upper case.
            mc = mc.ToUpper();
            return base.GetConfigInfo(p => p.IsMatched(mc));
        }

        public string GetBlByMc(string mc, string bl = "")
        {
            mc = mc.ToUpper();
            McMatchItem[] items = base.GetConfigInfos(p => p.IsMatched(mc));
            if (items.Length > 0)
            {
                if (string.IsNullOrEmpty(bl))
                    return items[0].Bl;
                // With matches A (Bl L1) and B (Bl L2) in load order and bl L2, A is passed over
                // and L2 is returned; with bl X9 and no Mc equal to the name, the first match's L1
                // is returned.
                for (int i = 0; i < items.Length; i++)
                {
                    // For each entry the requested bl is checked before the exact-name rule, so
                    // with IsEqual set an earlier entry whose Mc equals the name wins over a later
                    // bl match.
                    if (items[i].Bl == bl)
                        return bl;
                    else if (IsEqual && items[i].Mc == mc)
                        return items[i].Bl;
                }
                return items[0].Bl;
            }
            else return "";
        }

        public string GetJssByMc(string mc, string jss = "")
        {
            mc = mc.ToUpper();
            McMatchItem[] items = base.GetConfigInfos(p => p.IsMatched(mc));
            if (items.Length > 0)
            {
                // A blank jss returns the first match's abbreviation; otherwise the first match
                // whose Jss contains the upper-cased jss is used, and the first match is the
                // fallback.
                if (string.IsNullOrWhiteSpace(jss))
                {
                    return items[0].Jss;
                }
                else
                {
                    foreach (var item in items)
                    {
                        if (item.Jss.Contains(jss.ToUpper()))
                        {
                            return item.Jss;
                        }
                    }

                    return items[0].Jss;
                }
            }
            else return "";
        }

        public string GetMcByBl(string bl, string defmc)
        {
            // Reverse lookup from code to name, with bl compared exactly after upper-casing. With
            // IsEqual, an entry whose upper-cased Mc equals defmc as given returns that
            // upper-cased Mc; without it, defmc comes back unchanged when it contains an entry's
            // upper-cased Mc. Otherwise the first match's Mc is returned as stored, and with no
            // match at all defmc itself.
            bl = bl.ToUpper();
            McMatchItem[] items = base.GetConfigInfos(p => p.Bl == bl);
            if (items.Length > 0)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (IsEqual)
                    {
                        if (items[i].Mc.ToUpper() == defmc)
                            return items[i].Mc.ToUpper();
                    }
                    else
                    {
                        if (defmc.Contains(items[i].Mc.ToUpper()))
                            return defmc;
                    }
                }
                return items[0].Mc;
            }
            else
            {
                return defmc;
            }
        }

        public bool GetMcByBl(string bl, ref string value)
        {
            // Reports whether bl has any entry and then sets value to the first one's Mc; on
            // false, value is left as passed in.
            bl = bl.ToUpper();
            McMatchItem[] items = base.GetConfigInfos(p => p.Bl == bl);
            if (items.Length > 0)
            {
                value = items[0].Mc;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///     进行英文缩写精选未区别 某号
        /// </summary>
        /// <param name="enJss"> </param>
        /// <returns> </returns>
        public string GetCnJss(string enJss)
        {
            // The whole abbreviation is tried first; if that fails, at most one of twelve suffixes
            // is cut off and the rest tried once, so ABC-1 falls back to ABC but ABC-1-2 only to
            // ABC-1.
            string value = "";
            if (this.TryGetMcByJss(enJss, ref value)) return value;

            if (enJss.EndsWith("(S)"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 3), ref value)) return value;
            }
            else if (enJss.EndsWith("(T)"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 3), ref value)) return value;
            }
            else if (enJss.EndsWith("(H)"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 3), ref value)) return value;
            }
            else if (enJss.EndsWith("(C)"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 3), ref value)) return value;
            }
            else if (enJss.EndsWith("-S"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 2), ref value)) return value;
            }
            else if (enJss.EndsWith("-T"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 2), ref value)) return value;
            }
            else if (enJss.EndsWith("-H"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 2), ref value)) return value;
            }
            else if (enJss.EndsWith("-C"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 2), ref value)) return value;
            }
            else if (enJss.EndsWith("-A"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 2), ref value)) return value;
            }
            else if (enJss.EndsWith("-B"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 2), ref value)) return value;
            }
            else if (enJss.EndsWith("-1"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 2), ref value)) return value;
            }
            else if (enJss.EndsWith("-2"))
            {
                if (this.TryGetMcByJss(enJss.Substring(0, enJss.Length - 2), ref value)) return value;
            }

            // Empty string when neither try finds an entry.
            return "";
        }

        private bool TryGetMcByJss(string name, ref string value)
        {
            // Linear scan of all loaded entries with an exact, case-sensitive Jss comparison; the
            // first hit sets value, and a miss leaves value untouched.
            bool flag = false;

            foreach (McMatchItem item in base.Items)
            {
                if (item.Jss == name)
                {
                    value = item.Mc;
                    flag = true;
                    break;
                }
            }
            return flag;
        }
    }

    /// <summary>
    /// Two independent shared helpers, each built on first access through the parameterless
    /// constructor; loading one does not affect the other.
    /// </summary>
    public static class McMatchUtils
    {
        private static McMatchHelper _mcMatchHelper;
        private static McMatchHelper _mcMatchHelper1;

        public static McMatchHelper McHelper
        {
            get
            {
                if (_mcMatchHelper == null)
                    _mcMatchHelper = new McMatchHelper();
                return _mcMatchHelper;
            }
        }

        public static McMatchHelper McHelper1
        {
            get
            {
                if (_mcMatchHelper1 == null)
                    _mcMatchHelper1 = new McMatchHelper();
                return _mcMatchHelper1;
            }
        }
    }
}
