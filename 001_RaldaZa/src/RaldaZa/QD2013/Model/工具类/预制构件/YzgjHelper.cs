/*
 * Keeps static, lazily built lookup tables for prefabricated-component quotas and list-unit
 * settings, and queries them against a list item's quota rows. Qdzc is read from its ini section
 * once and then served from _Qdzc. Dezc and YzGjDes start empty, so until entries are added the
 * queries find nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Utility;

namespace RaldaZa.QD2013.Model.工具类.预制构件
{
    public class YzgjHelper
    {
        static YzgjHelper()
        {
        }

        private static string YzgjConfFileName
        {
            get { return IniConfigHelper.AppSettingDirectory + @"\ConfigData\IniFiles\预制构件配置.ini"; }
        }

        /// <summary>
        /// Outer keys match a quota's Xmmc; inner keys match both its BH and its Tz.
        /// </summary>
        public static Dictionary<string, Dictionary<string, YzGjDe>> Dezc { get { return _Dezc ?? (_Dezc = new Dictionary<string, Dictionary<string, YzGjDe>>()); } }
        /// <summary>
        /// This field is public, so assigning it a non-null dictionary skips the ini read in Qdzc.
        /// </summary>
        public static Dictionary<string, string> _Qdzc;

        private static Dictionary<string, Dictionary<string, YzGjDe>> _Dezc;

        private static void ReadDezc(Dictionary<string, Dictionary<string, YzGjDe>> dezc)
        {
            _Dezc = dezc;
        }

        public static Dictionary<string, string> Qdzc
        {
            get
            {
                if (_Qdzc == null)
                {
                    // ReadQdzc stores qdzc in _Qdzc before the section is read into it, so later
                    // reads skip the ini file.
                    var ini = new ConfigurationINI(YzgjConfFileName, true);
                    var qdzc = new Dictionary<string, string>();
                    ReadQdzc(qdzc);
                    ini.SectionsValues_Read("清单专业类别匹配配置", ref qdzc);
                }
                return _Qdzc;
            }
        }

        private static void ReadQdzc(Dictionary<string, string> qdzc)
        {
            _Qdzc = qdzc;
        }

        private static List<YzGjDe> _yzGjDes;

        public static List<YzGjDe> YzGjDes
        {
            get { return _yzGjDes ?? (_yzGjDes = new List<YzGjDe>()); }
        }

        public static List<YzGjDe> GetSameGjDe(XmItem xmItem)
        {
            // Keeps quotas with a configured BH and Xmmc. Without a Tz entry, a new YzGjDe
            // wraps the quota, and the quota's Parent must be a DeItem or the cast throws.
            return xmItem.DeItems.Where(x => MatchGjDe(x.BH))
                .Where(x => Dezc.ContainsKey(x.Xmmc))
                .Select(
                    deItem => Dezc[deItem.Xmmc].ContainsKey(deItem.Tz)
                        ? Dezc[deItem.Xmmc][deItem.Tz]
                        : new YzGjDe
                        {
                            ParentItem = (DeItem)deItem.Parent,
                            QdDeItem = deItem
                        }).ToList();
        }

        public static List<YzGjDe> GetNotSameGjDe(XmItem xmItem)
        {
            // Keeps the configured quotas whose DeBh matches no row of the item. An item with no
            // rows returns every entry, since All is true on empty input.
            return YzGjDes.Where(x => xmItem.DeItems.All(xmItemDeItem => xmItemDeItem.BH != x.DeBh)).ToList();
        }

        public static bool MatchGjDe(string bh)
        {
            // True when bh is an inner key under any outer key: with Dezc {"A": {"X1": ...}},
            // MatchGjDe("X1") is true and MatchGjDe("A") is false.
            var gjDes = Dezc.SelectMany(dezc => dezc.Value.Keys.Where(x => x == bh));
            return gjDes.Any();
        }

        public static string GetListingBhs()
        {
            // Joins the distinct inner keys, each followed by a space, as in "X1 X2 "; an empty
            // table gives an empty string.
            var strBh = string.Empty;
            Dezc.SelectMany(dezc => dezc.Value.Keys).Distinct().ToList().ForEach(p => { strBh += p+" "; });
            return strBh;
        }
    }
}
