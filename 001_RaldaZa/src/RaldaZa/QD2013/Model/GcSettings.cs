/*
 * Keeps the settings of this group and turns them into, and back from, a flat dictionary keyed by
 * the GcSettingKeys names. GetKeyValues packs each setting into one string: rules as "Kind,Rule;"
 * pairs, AccuracySetting as six comma-separated fields, and input configs as "Name,Value&" pairs.
 * SaveKeyValues reads the same formats back and changes only the settings whose key is present, so
 * the writer and the reader must change together.
 */
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Extension;
using RaldaZa.QD2013.QDCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.Model
{
    [Serializable]
    public class GcSettings : Element,IAddtchConfig
    {
        public GcSettings()
        {
        }

        public GcSettings(object owner) : base(owner)
        {
        }
        public bool AdjustNewRule20170905
        {
            get;
            set;
        }

        public GcRuleList Rules { get; set; }
        public AccuracySetting AccuracySetting { get; set; }
        public GcKeyValueList<GcKeyValue> GcInputConfigs { get; set; }
        public string LastPpjName { get; set; }

        /// <summary>
        /// Needs Rules, AccuracySetting and GcInputConfigs to be set, since each is read without a
        /// null check. Example: rules (A,x) and (B,y) give "A,x;B,y;".
        /// </summary>
        public Dictionary<string, string> GetKeyValues()
        {
            var keyvalues = new Dictionary<string, string>();
            // The flag is written as "1" or "0".
            keyvalues[GcSettingKeys.AdjustNewRule20170905.ToString()] = this.AdjustNewRule20170905 ? "1" : "0";
            string ruleKey = "";
            foreach (var rule in Rules.Mks)
            {
                // Each pair ends with ';', so the text read back splits into one empty last piece,
                // which SaveKeyValues drops by its two-part check.
                ruleKey += string.Format("{0},{1};", rule.Kind, rule.Rule);
            }
            keyvalues[GcSettingKeys.Rules.ToString()] = ruleKey;
            // Field order is the contract: SaveKeyValues assigns the pieces by position, with Xs
            // first and bLieShow sixth.
            keyvalues[GcSettingKeys.AccuracySetting.ToString()] = string.Format("{0},{1},{2},{3},{4},{5}", this.AccuracySetting.Xs,this.AccuracySetting.Remainder, this.AccuracySetting.RemainderVar, this.AccuracySetting.xsfsAll, this.AccuracySetting.xsBits,this.AccuracySetting.bLieShow);
            string inputConfigs = "";
            // Entries with an empty Value are left out, so on load such entries keep whatever
            // value they already have.
            foreach (var gcc in GcInputConfigs.Where(x => !string.IsNullOrEmpty(x.Value)))
            {
                inputConfigs += string.Format("{0},{1}&", gcc.Name, gcc.Value);
            }
            keyvalues[GcSettingKeys.GcInputConfigs.ToString()] = inputConfigs;
            // A null name is stored as an empty string.
            keyvalues[GcSettingKeys.LastPpjName.ToString()] = !string.IsNullOrEmpty(LastPpjName) ? LastPpjName : "";
            return keyvalues;
        }
        
        /// <summary>
        /// A null or empty dictionary changes nothing, and any key that is absent leaves its
        /// setting as it is.
        /// </summary>
        public void SaveKeyValues(Dictionary<string, string> keyValues, bool isClear)
        {
            if (keyValues == null || keyValues.Count == 0)
                return;

            string val;
            if (keyValues.TryGetValue(GcSettingKeys.AdjustNewRule20170905.ToString(), out val))
            {
                // Any text other than "1" sets the flag to false.
                this.AdjustNewRule20170905 = val == "1" ? true : false;
            }

            // Without isClear the rules read are added after the rules already held, so loading
            // the same text twice doubles them. With isClear the list is replaced even when no
            // Rules key follows, which leaves it empty.
            if (isClear) Rules = new GcRuleList(this.Owner);
            if (keyValues.TryGetValue(GcSettingKeys.Rules.ToString(), out val))
            {
                if (!string.IsNullOrEmpty(val))
                {
                    var lines = val.Split(';');
                    foreach (var line in lines)
                    {
                        string line1 = line.TrimStart(';');
                        var ruleItem = line1.Split(',');
                        // Pieces that do not split into exactly two parts are skipped, such as the
                        // empty last piece or a rule containing a comma.
                        if (ruleItem.Length == 2)
                        {
                            Rules.Add(new GcRuleItem(Owner)
                            {
                                Kind = ruleItem[0].Trim(),
                                Rule = ruleItem[1].Trim()
                            });
                        }
                    }
                }
            }
            if (keyValues.TryGetValue(GcSettingKeys.AccuracySetting.ToString(), out val))
            {
                if (!string.IsNullOrEmpty(val))
                {

                    // Fields are taken from the left. With three pieces only Xs, Remainder and
                    // RemainderVar change, and the rest stay as they were.
                    var items = val.Split(',');
                    if (items.Length >= 1)
                        this.AccuracySetting.Xs = items[0].ToDouble();
                    if (items.Length >= 2)
                        this.AccuracySetting.Remainder = items[1];
                    if (items.Length >= 3)
                        this.AccuracySetting.RemainderVar = items[2];
                    if (items.Length >= 4)
                        this.AccuracySetting.xsfsAll = items[3].ToInt(1);
                    if (items.Length >= 5)
                        this.AccuracySetting.xsBits = items[4].ToInt(4);
                    if (items.Length >= 6)
                        this.AccuracySetting.bLieShow = items[5].ToInt(1);
                }
            }
            if (keyValues.TryGetValue(GcSettingKeys.GcInputConfigs.ToString(), out val))
            {
                if (!string.IsNullOrEmpty(val))
                {
                    // Example: "a,1&b,2&" splits into "a,1", "b,2" and an empty piece that the
                    // two-part check drops.
                    var items = val.Split('&');
                    foreach (var item in items)
                    {
                        var nameValue = item.Split(',');
                        if (nameValue.Length == 2)
                        {
                            // Only names already in GcInputConfigs are updated. Unknown names are
                            // ignored and no entry is added.
                            var prototypeItem = this.GcInputConfigs.Find(x => x.Name == nameValue[0]);
                            if (prototypeItem!=null)
                            {
                                prototypeItem.Value = nameValue[1];
                            }
                        }
                    }
                }
            }
            if (keyValues.TryGetValue(GcSettingKeys.LastPpjName.ToString(), out val))
            {
                // Taken as stored, an empty string included.
                LastPpjName = val;
            }
        }

        // Plain values the callers read and write; each keeps the value last set.
        public string RegListPath { get; set; }
        public bool SfOpenGc { get; set; }

        /// <summary>The index of the registered list in use (copied to HzCl.RegIndex when the project is written).</summary>
        public int RegIndex { get; set; }

        /// <summary>The registered list (copied to HzCl.RegList when the project is written).</summary>
        public List<string> RegList { get; set; }
    }
}
