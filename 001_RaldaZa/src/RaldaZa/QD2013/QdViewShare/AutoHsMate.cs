/*
 * Matches an element's items against the rules in a mate file and applies the filter group each
 * item falls into. LoadDataFile must run first: it hands the default filter from the filter file
 * to InternalDataSvc, fills HsMateItems from the mate file and sets Loaded. DoHsMate and
 * DoHsMateForYjjc then walk the element's items. For each one, ElementMate finds its group, and
 * RuleMate fills each rule from the item's properties and evaluates it through InternalDataSvc.
 * GetAutoHsMsg reads that group's fields. For isMxTz items, WriteTzXmMatchValue scores the value
 * and the result is read back from InternalDataSvc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Model;
using System.IO;
using System.IO.Compression;

namespace RaldaZa.QD2013.QdViewShare
{
    public class AutoHsMate
    {
        /// <summary>
        /// Filter file. LoadDataFile first reads a path containing "DeFilter" as plain XML with a
        /// DeFilters root, and reads any other existing path as gzip-compressed XML.
        /// </summary>
        public string FilterPath;

        /// <summary>
        /// Mate file. It must exist as XML with a Mates root, or LoadDataFile throws.
        /// </summary>
        public string MatePath;

        /// <summary>
        /// Rules in file order. This stays null until LoadMateConfig finds a Mate element, and
        /// while it is null ElementMate matches nothing.
        /// </summary>
        public List<HsMateItem> HsMateItems
        {
            get;
            set;
        }

        /// <summary>
        /// Per-group filter fields searched by GetAutoHsMsg. While this is null, every lookup gives
        /// empty strings.
        /// </summary>
        public List<HsFilterItem> AutoHsItems
        {
            get;
            set;
        }

        /// <summary>
        /// Loads the filter file and then the mate file. When the filter file is missing, only the
        /// mate rules are loaded.
        /// </summary>
        public void LoadDataFile()
        {
            if (File.Exists(this.FilterPath))
            {
                if (this.FilterPath.Contains("DeFilter")) //定额
                {
                    XDocument dfltdoc = XDocument.Load(this.FilterPath);
                    XElement dids = dfltdoc.Element("DeFilters");
                    // Only when DeFilters has no Version child is the default filter read again
                    // through LoadFilterConfig and written to InternalDataSvc. With a Version
                    // child, the filter file is only parsed.
                    if (dids.Element("Version") == null)  //如果还不存在
                    {
                        this.LoadFilterConfig();
                    }
                    // Returning here keeps a DeFilter path out of the gzip branch below.
                    LoadMateConfig();
                    return;
                }

                using (FileStream sourceStream = new FileStream(this.FilterPath, FileMode.Open, FileAccess.Read))
                using (GZipStream decompressionStream = new GZipStream(sourceStream, CompressionMode.Decompress))
                {
                    string filterContent = new StreamReader(decompressionStream).ReadToEnd();
                    XDocument doc = XDocument.Parse(filterContent);
                    // First throws InvalidOperationException when no filter has Defalt "1". A
                    // filter without a Defalt child throws NullReferenceException. In either case
                    // LoadMateConfig is not reached and Loaded stays false.
                    XElement filterElement = doc.Element("root").Element("filterSeter").Elements("filter").First(x => x.Element("Defalt").Value == "1");
                    InternalDataSvc.Instance.WriteFilter(filterElement);
                }
            }

            // This is also reached when the filter file does not exist, so the mate rules still
            // load.
            this.LoadMateConfig();
        }

        /// <summary>
        /// Does the same default-filter extraction as the gzip branch of LoadDataFile, reading the
        /// whole decompressed text before parsing it.
        /// </summary>
        private void LoadFilterConfig()
        {
            string filterContent = "";
            using (FileStream sourceStream = new FileStream(this.FilterPath, FileMode.Open, FileAccess.Read))
            using (GZipStream decompressionStream = new GZipStream(sourceStream, CompressionMode.Decompress))
            {
                filterContent = new StreamReader(decompressionStream).ReadToEnd();
            }
            XDocument doc = XDocument.Parse(filterContent);
            XElement filterElement = doc.Element("root").Element("filterSeter").Elements("filter").First(x => x.Element("Defalt").Value == "1");

            InternalDataSvc.Instance.WriteFilter(filterElement);
        }
        

        private void LoadMateConfig()
        {
            // Cleared first, so a mate file without a Mate element leaves no rules from an earlier
            // load.
            HsMateItems = null;

            XDocument doc = XDocument.Load(this.MatePath);
            XElement dm = doc.Element("Mates");
            // Only the first Mate element is read; any further ones are ignored.
            var ss = dm.Elements("Mate").FirstOrDefault();
            if (ss != null)
            {
                // Name, Rule and Value attributes are required, and a missing one throws
                // NullReferenceException. The Name attribute serves as both Name and GroupName,
                // and Value is true only for the text "1".
                var item = ss.Element("Items").Elements("Item").Select(p => new HsMateItem()
                       {
                           Name = p.Attribute("Name").Value,
                           GroupName = p.Attribute("Name").Value,
                           MateRule = p.Attribute("Rule").Value,
                           AndRuleName = p.Attribute("AndRuleItem") != null ? p.Attribute("AndRuleItem").Value : "",
                           OrRuleName = p.Attribute("OrRuleItem") != null ? p.Attribute("OrRuleItem").Value : "",
                           Value = p.Attribute("Value").Value == "1"
                       }).ToList();
                this.HsMateItems = item;
            }

            // Set only after the mate file has parsed, so a throw anywhere above leaves Loaded
            // false.
            this.Loaded = true;
        }

        /// <summary>
        /// Callers test this before calling LoadDataFile. A new instance starts false, so each new
        /// matcher loads its files.
        /// </summary>
        public bool Loaded { get; set; }

        /// <summary>
        /// Gives each item that is not IsHsNothing and not of HsWvaeType "0" its rule group,
        /// default flag and name. For ElementType "1" elements, hntQddj collects unmatched rows:
        /// unmatched rows 3 and 7 give ",3,7". thHlItem is left null, and the result is true
        /// whenever the loop completes.
        /// </summary>
        public bool DoHsMate(AutoHsElement element,out string hntQddj,out RaldaZa.QD2013.Model.HLItem thHlItem)
        {
            hntQddj = "";
            thHlItem = null;
            var hsItems = element.CrHsItems.Where(x => !x.IsHsNothing).ToList();
            foreach (var hsItem in hsItems)
            {
                // checkQdg2 starts true only for ElementType "1". It decides whether an unmatched
                // row is reported, and a matched item gets true either way.
                hsItem.checkQdg2 = element.ElementType == "1";
                hsItem.ProcHsDjType();
                if (hsItem.HsWvaeType == "0") // 手动调整
                {
                    continue;
                }

                string groupName;
                bool haveMate = ElementMate(hsItem, out groupName);
                if (!haveMate)
                {
                    if (hsItem.checkQdg2)
                        hntQddj += "," + hsItem.RowIndex;
                    continue;
                }

                hsItem.checkQdg2 = true;
                hsItem.GroupName = groupName;
                var filterInfo = this.GetAutoHsMsg(element, hsItem.GroupName);

                if (hsItem.isMxTz)
                {
                    // RowInfo is the pattern. The second entry (index 1) is scored when isMxTz2 is
                    // set, otherwise the first. Scoring stores a flag in InternalDataSvc that the
                    // next line reads back, so these two calls must stay in this order.
                    WriteTzXmMatchValue(hsItem.RowInfo, filterInfo.AttachXmtz, hsItem.DataTablInfo.XmTzItems[Math.Abs(hsItem.isMxTz2 ? 1 : 0)].XMTZ, filterInfo);
                    double xmTzValue = InternalDataSvc.Instance.GetXmTzValue();
                    // Overwrites DeOrXmtzValue, so the Value test below compares the computed
                    // number instead of the group's configured one.
                    filterInfo.DeOrXmtzValue = xmTzValue.ToString();
                }

                // This method only ever sets Def to 1 and never resets it.
                if (filterInfo.Value == element.ElementDefault)
                {
                    hsItem.Def = 1;
                }

                // An empty Mc, which GetAutoHsMsg gives for an unknown group, keeps the item's
                // current name.
                if (filterInfo.Mc != "")
                {
                    hsItem.CrHsMc = filterInfo.Mc;
                }
            }
            return true;
        }

        /// <summary>
        /// Follows the same steps as DoHsMate with two differences. checkQdg2 starts false for
        /// every item. Every unmatched row is added to hntQddj whatever the element type.
        /// </summary>
        public bool DoHsMateForYjjc(AutoHsElement element, out string hntQddj, out RaldaZa.QD2013.Model.HLItem thHlItem)
        {
            hntQddj = "";
            thHlItem = null;
            var hsItems = element.CrHsItems.Where(x => !x.IsHsNothing).ToList();
            foreach (var hsItem in hsItems)
            {
                hsItem.checkQdg2 = false;
                hsItem.ProcHsDjType();
                if (hsItem.HsWvaeType == "0") // 手动调整
                {
                    continue;
                }

                string groupName;
                bool haveMate = ElementMate(hsItem, out groupName);
                if (!haveMate)
                {   //未找到相应的筛选规则
                    hntQddj += "," + hsItem.RowIndex;
                    continue;
                }

                hsItem.checkQdg2 = true;
                hsItem.GroupName = groupName;
                var filterInfo = this.GetAutoHsMsg(element, hsItem.GroupName);

                if (hsItem.isMxTz)
                {
                    WriteTzXmMatchValue(hsItem.RowInfo, filterInfo.AttachXmtz, hsItem.DataTablInfo.XmTzItems[Math.Abs(hsItem.isMxTz2 ? 1 : 0)].XMTZ, filterInfo);
                    double xmTzValue = InternalDataSvc.Instance.GetXmTzValue();
                    filterInfo.DeOrXmtzValue = xmTzValue.ToString();
                }

                if (filterInfo.Value == element.ElementDefault)
                {
                    hsItem.Def = 1;
                }

                if (filterInfo.Mc != "")
                {
                    hsItem.CrHsMc = filterInfo.Mc;
                }
            }
            return true;
        }


        /// <summary>
        /// Tries HsMateItems in order and returns the group of the first item whose rules hold.
        /// Items whose MateRule contains "error" in any letter case are skipped. The test is
        /// (MateRule &amp;&amp; AndRuleName) || OrRuleName, with each text evaluated by RuleMate as
        /// a rule in its own right, so a holding Or rule matches even when MateRule fails. With no
        /// rules or no match, groupName is "" and the result is false.
        /// </summary>
        public bool ElementMate(AutoHsCrHsItem xmItem, out string groupName)
        {
            groupName = "";
            if (HsMateItems != null)
            {
                foreach (var item in HsMateItems)
                {
                    var mateValue = false;

                    if (item.MateRule.ToLower().Contains("error"))
                        continue;
                    mateValue = this.RuleMate(xmItem, item.MateRule);
                    if (!string.IsNullOrEmpty(item.AndRuleName))
                    {
                        mateValue = mateValue && this.RuleMate(xmItem, item.AndRuleName);
                    }
                    if (!string.IsNullOrEmpty(item.OrRuleName))
                    {
                        mateValue = mateValue || this.RuleMate(xmItem, item.OrRuleName);
                    }

                    if (mateValue)
                    {
                        groupName = item.GroupName;
                        return true;
                    }
                }
            }
            return false;
        }

        private bool RuleMate(AutoHsCrHsItem xmItem, string rule)
        {
            // Formatting with "{0}" gives the rule text itself.
            string pattern = string.Format(@"{0}", rule);

            // Rules that call macther.Match go to the interpreter as written, with no property
            // substitution.
            if (pattern.Contains("macther.Match"))
            {
                return InternalDataSvc.Instance.ExcuteCondition(pattern, xmItem);
            }

            // Each public property of the item's runtime type fills its "|@Name" placeholder, and
            // a null value becomes an empty string.
            var xmItemType = xmItem.GetType();
            var properties = xmItemType.GetProperties();

            foreach (var a in properties)
            {
                var key = a.Name;
                var value = xmItemType.GetProperty(key).GetValue(xmItem, null) ?? "";

                //BSTDFXMDYID 补齐14位检查
                if (key == "BSTDFXMDYID" && value.ToString().Length == 15)
                {
                    // Example: "1234567890123A5" has a letter at index 13 and is cut to
                    // "1234567890123A". A 15-character value with a digit there, or a value of any
                    // other length, is left whole.
                    if (!char.IsDigit(value.ToString()[13])) //如果第14位不是数字
                    {
                        value = value.ToString().Substring(0, 14); //取14位
                    }
                }

                // Replace changes every occurrence of the placeholder, not just the first.
                pattern = pattern.Replace("|@" + key, value.ToString());
            }

            return InternalDataSvc.Instance.ExcuteCondition(pattern, xmItem);
        }

        internal void WriteTzXmMatchValue(string pattern, string filter, XmTz xmTz, AutoHsFilterInfo filterInfo)
        {
           WriteTzXmMatchValue(pattern, xmTz.Text, filterInfo);
        }

        internal void WriteTzXmMatchValue(string pattern, string sxmTz, AutoHsFilterInfo filterInfo)
        {
            //检查是不是筛选规则
            if (pattern.Contains("macther.Match"))
            {
                double xmTz = Convert.ToDouble(sxmTz);
                int value = 0;

                value = InternalDataSvc.Instance.GetValue(pattern, xmTz);
                // A positive interpreter result counts as a pass.
                InternalDataSvc.Instance.UpdateXmtzValue(value > 0);
            }
            else
            {
                // Otherwise the pattern is a '/'-separated product of factors: "name_opN" parts
                // give 1 or 0 by comparison, and other parts are numbers. For example,
                // "a_>=10/b_<20" with 15 gives 1*1 = 1 (pass) and with 25 gives 1*0 = 0 (fail).
                // "2/a_>5" with 3 gives 2*0 = 0.
                string[] values = pattern.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                double xmTz = Convert.ToDouble(sxmTz);
                double outvalue = 1;
                foreach (var item in values)
                {
                    string[] condition = item.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    if (condition.Length == 2)
                    {
                        // An operator other than the four tested below leaves this factor at 1.
                        int value = 1;

                        // The two-character operators are tested before > and <, so ">=10" is not
                        // read as ">" with "=10".
                        if (condition[1].StartsWith(">="))
                        {
                            value = xmTz >= Convert.ToDouble(condition[1].Substring(2)) ? 1 : 0;
                        }
                        else if (condition[1].StartsWith("<="))
                        {
                            value = xmTz <= Convert.ToDouble(condition[1].Substring(2)) ? 1 : 0;
                        }
                        else if (condition[1].StartsWith(">"))
                        {
                            value = xmTz > Convert.ToDouble(condition[1].Substring(1)) ? 1 : 0;
                        }
                        else if (condition[1].StartsWith("<"))
                        {
                            value = xmTz < Convert.ToDouble(condition[1].Substring(1)) ? 1 : 0;
                        }

                        outvalue = value * outvalue;
                    }
                    else
                    {
                        // Any part that '_' does not split into exactly two pieces must parse as a
                        // number. A 0 factor fails the whole pattern.
                        outvalue = Convert.ToDouble(item) * outvalue;
                    }
                }
                InternalDataSvc.Instance.UpdateXmtzValue(outvalue>0);
            }
        }

        /// <summary>
        /// Starts with every field set to "", then copies from the first AutoHsItems entry whose
        /// GroupName contains name as a substring. So group "A" also picks an entry named "AB" if
        /// that entry comes first. ErrorMsg is not set here.
        /// </summary>
        private AutoHsFilterInfo GetAutoHsMsg(AutoHsElement element, string name)
        {
            var hsinfo = new AutoHsFilterInfo();
            hsinfo.AttachHs = "";
            hsinfo.AttachXmtz = "";
            hsinfo.SpareValue = "";
            hsinfo.DeOrXmtzValue = "";
            hsinfo.ConsultValue = "";
            hsinfo.Mc = "";

            HsFilterItem filterItem = null;
            if (AutoHsItems != null)
            {
                filterItem = this.AutoHsItems.FirstOrDefault(p => p.GroupName != null && p.GroupName.Contains(name));
            }
            if (filterItem != null)
            {
                hsinfo.AttachHs = filterItem.AttachHs;
                hsinfo.AttachXmtz = filterItem.AttachXmtz;
                hsinfo.SpareValue = filterItem.SpareValue;
                hsinfo.DeOrXmtzValue = filterItem.DeOrXmtzValue;
                hsinfo.ConsultValue = filterItem.ConsultValue;
                hsinfo.Mc = filterItem.Mc;
            }
            return hsinfo;
        }

        /// <summary>
        /// For patterns containing "1212", builds a generated item in thHlItem from a rate taken
        /// out of the pattern, the pattern's match result and the two halves of filterType.
        /// </summary>
        private void WriteMatchValue(string pattern, XmItem xmItem, string filterType, AutoHsFilterInfo filterInfo,out HLItem thHlItem)
        {
            thHlItem = null;
            #region 电力的实现
            if (pattern.Contains("1212"))
            {
                //处理当有中心及试验室标志
                var matches = Regex.Matches(pattern, @"1212(?<A>\d+(\.\d*)?)[\s]*");
                // rdValue stays 0 when none of the forms below is found.
                double rdValue = 0;
                if (matches.Count > 0)
                {
                    // A number right after "1212" is a percentage. For example, "K1 12125" gives A
                    // = "5", rdValue 0.05, and pattern "K1" once the marker is removed and the
                    // text trimmed.
                    rdValue = Convert.ToDouble(matches[0].Groups["A"].Value) / 100;
                    pattern = pattern.Replace("1212" + matches[0].Groups["A"].Value, "").Trim();

                }
                else if (pattern.Contains(@"AA1212"))
                {
                    // These fixed forms apply only when no digits follow "1212". Each strips
                    // "1212" from its marker and sets a fixed rate.
                    pattern = pattern.Replace("AA1212", "AA");
                    rdValue = 0.03;
                }
                else if (pattern.Contains(@"K11212"))
                {
                    pattern = pattern.Replace("K11212", "K1");
                    rdValue = 0.1;
                }
                else if (pattern.Contains(@"AB1212"))
                {
                    pattern = pattern.Replace("AB1212", "AB");
                    rdValue = 0.02;
                }
                else if (pattern.Contains(@"AC1212"))
                {
                    pattern = pattern.Replace("AC1212", "AC");
                    rdValue = 0.02;
                }
                bool isMatch = InternalDataSvc.Instance.ExcuteCondition(pattern, xmItem);

                // filterType must contain '_', since otherwise Substring(0, -1) throws. The text
                // before the last '_' becomes XmValue and the text after it becomes the left
                // member's text, so "A_B_C" gives "A_B" and "C".
                var index = filterType.LastIndexOf('_');
                string thxmValue = filterType.Substring(0, index);
                string throwName = filterType.Substring(index + 1);

                thHlItem = new HLItem();
                thHlItem.YsfRemark = HLItemTy.sys.ToString();
                thHlItem.JSXMNAME1 = "AUTO--系统回收";
                thHlItem.JSXMNAME2 = "综合单价--";
                // JSXMVALUE2 holds the rate times 100, while remark3 and remarkMessage hold the
                // fraction itself.
                thHlItem.JSXMVALUE2 = Convert.ToString(100 * rdValue);
                thHlItem.XmValue = thxmValue;
                thHlItem.remark1 = "AUTO--系统回收";
                thHlItem.remark3 = rdValue.ToString();
                thHlItem.remark4 = "200.00";
                thHlItem.LeftMemberItem = new HSMemberItem();
                thHlItem.LeftMemberItem.Text = throwName;
                thHlItem.DataSource.Add(new HSMxItem()
                {
                    XMTZ = new TZMxInpor() { XMTZ = new XmTz { Text ="1"} },
                    countDataSource = new XmTzItem() { XMTZ = new XmTz { Text = "1" } },
                    ischangeDatasource = new XmTzItem() { XMTZ = new XmTz { Text = "1" } },
                });

                ((TagValueItem)thHlItem.RightMemberItem.Tag).Value[XmTz.myKey.ToUpper()] = "1";
                ((TagValueItem)thHlItem.RightMemberItem.Tag).Value[XmTz.XmTzKey.ToUpper()] = "1";
                thHlItem.RightMemberItem.Text = Convert.ToDouble("1").ToHSString(); //update
                thHlItem.remarkMessage = rdValue.ToString();
                
                // The match result is stored before GetXmTzValue below reads it back, so this
                // order must stay.
                InternalDataSvc.Instance.UpdateXmtzValue(isMatch);

                if (isMatch)
                {
                    thHlItem.XmrgfValueMemberItem.Text = "Yes";
                }

                double xmTzValue = InternalDataSvc.Instance.GetXmTzValue();

                // Both 0 and -11 give "0". Any other value is shown times 100 with two decimals,
                // so 0.05 becomes "5.00".
                if (xmTzValue != 0 && xmTzValue != -11)
                {
                    thHlItem.XmTzValue = String.Format("{0:F2}", xmTzValue*100);
                }
                else
                {
                    thHlItem.XmTzValue = "0";
                }

            }
            #endregion
            else
                this.WriteTzXmMatchValue(pattern, filterType, null, filterInfo);
        }
    }
}
