/*
 * Keeps a process-wide list of price rules, loaded once by the static constructor from the
 * configured XML file. It answers whether an item matches any rule and which rule matches first,
 * and it adjusts the item's price by that rule.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Core.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDBusiness.CheckElementBusiness
{
    public static partial class HlDjRangUnit
    {
        private static List<ClitemConfig> _configs;

        static HlDjRangUnit()
        {
            LoadConfig();
        }

        public static bool IsLegitimate(HLItem hl)
        {
            // Rules are tested in file order, so GetLegitimate and Repair both act on the earliest
            // rule that LoadConfig kept.
            var items =
                _configs.Where(
                    x => x.IsMatch(hl));
            return items.Count() > 0;
        }

        public static ClitemConfig GetLegitimate(HLItem hl)
        {
            var items =
                _configs.Where(
                    x => x.IsMatch(hl));
            return items.FirstOrDefault();
        }

        public static void Repair(HLItem hl)
        {
            var items = _configs.Where(x => x.IsMatch(hl));
            foreach (var item in items)
            {
                // Only the first matching rule adds its Value to DJ, because the return ends the
                // loop after one pass.
                hl.DJ += item.Value;
                return;
            }
        }
        #region 加载配置数据

        private static void LoadConfig()
        {
            string fileName = Global.AllUserPaths.ClitemConfigFilePath;
            ClItemConfigXml configXml = new
                ClItemConfigXml(fileName);
            var x = configXml.Element(configXml.Root, "Range", ""); ;

            _configs = new List<ClitemConfig>();
            foreach (var item in x.Elements("RangeItem"))
            {
                ClitemConfig t = new ClitemConfig(item);
                // Rules whose trimmed codes are equal ignoring case are deduplicated: the first
                // RangeItem wins, and later ones with the same code are dropped.
                var result = _configs.Where(ss => String.Equals(ss.Bm.Trim(), t.Bm.Trim(), StringComparison.OrdinalIgnoreCase));
                if (result.Count() == 0)
                {
                    _configs.Add(t);
                }
            }
        }
        #endregion
    }
}
