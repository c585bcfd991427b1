/*
 * Converts quantities between units. On the first lookup it parses config.xml beside the base DLL,
 * and each child of config/unitconvert becomes a UnitItem. After ParsDw strips any power-of-ten
 * prefix from both units, the row also becomes a factor keyed by the two base names joined
 * together. GetValue answers directly when both units share a base, using the difference of their
 * exponents. Otherwise it looks the pair up in either order, inverting for the reverse order, and
 * rescales by the exponents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 单位换算配置
    /// </summary>
    public static class UnitConversionConfig
    {
        /// <summary>
        /// Every parsed row in file order. It is read only to report the earlier value when a pair
        /// repeats.
        /// </summary>
        private static List<UnitItem> _unitItems;
        /// <summary>
        /// Factor per base-unit pair, keyed as base1 followed by base2, stored divided by
        /// 10^(xs2-xs1) so the prefixes are factored out.
        /// </summary>
        private static Dictionary<string, double> _dwxs;

        private static bool _loaded;

        private static Dictionary<string, double> Dwxs
        {
            get
            {
                // The flag is set before LoadData because LoadData itself reads Dwxs. The flag
                // makes those inner reads return _dwxs instead of loading again.
                if (!_loaded)
                {
                    _loaded = true;
                    LoadData();
                }
                return _dwxs;
            }
        }

        /// <summary>
        /// 从CodeBase目录读取
        /// </summary>
        private static void LoadData()
        {
            //方便维护,总是从路径下读取
            string pathFile = XxjCommon.GetBaseDllPath() + "config.xml";

            _unitItems = new List<UnitItem>();
            _dwxs = new Dictionary<string, double>();
            // With no file, both collections stay empty, and only conversions between forms of the
            // same base unit succeed.
            if (File.Exists(pathFile))
            {
                XmlDocument doc = new XmlDocument();
                var setting = new XmlReaderSettings();
                setting.IgnoreComments = true;
                doc.Load(XmlReader.Create(pathFile, setting));
                var node = doc.SelectSingleNode("config/unitconvert");
                foreach (XmlNode node1 in node.ChildNodes)
                {
                    XmlElement element = (XmlElement)node1;
                    UnitItem item = new UnitItem();
                    item.Dw1 = element.GetAttribute("unit1");
                    item.Dw2 = element.GetAttribute("unit2");
                    var val = element.GetAttribute("value").Trim();
                    double dd;
                    // Requiring a positive value keeps the later 1/temp inversion away from zero.
                    // One bad row aborts the whole load with an exception.
                    if (double.TryParse(val, out dd) && dd > 0)
                    {
                        item.Value = dd;
                    }
                    else
                    {
                        throw new XxjsPkbException("系统中单位换算值错误，值必须为数字");
                    }
                    _unitItems.Add(item);

                    int xs1;
                    string s1 = ParsDw(item.Dw1, out xs1);
                    int xs2;
                    string s2 = ParsDw(item.Dw2, out xs2);
                    // Example: unit1 "x", unit2 "1000y", value 2 gives xs1 0 and xs2 3. The row is
                    // stored as 2/10^3 = 0.002 under "xy".
                    double key = dd / Math.Pow(10, xs2 - xs1); ;
                    if (!Dwxs.ContainsKey(s1 + s2))//处理重复数据
                    {
                        Dwxs.Add(s1 + s2, key);
                    }
                    else
                    {
                        // The later row wins, and the log shows the value of the first row with
                        // the same raw unit strings.
                        UnitItem item1 = _unitItems.FirstOrDefault(x => x.Dw1 == item.Dw1 && x.Dw2 == item.Dw2);
                        XxjSysService.SysLogMsg("系统中单位换算配置数据[" + s1 + s2 + "\t，" + item1.Value + "]，配置重复,覆盖原有配置！", true);
                        Dwxs[s1 + s2] = key;
                    }
                }
            }
        }

        /// <summary>
        /// 不支持unit1为0的情况
        /// </summary>
        /// <param name="dw1"></param>
        /// <param name="dw2"></param>
        /// <returns></returns>
        public static double GetValue(string dw1, string dw2)
        {
            // Throws when the pair is found in neither order.
            if (!GetValue(dw1, dw2, out double value))
            {
                throw new XxjsPkbException("系统中不存在[" + dw1 + ":" + dw2 + "]单位换算值，请检查config.txt配置数据");
            }
            return value;
        }

        public static bool GetValue(string dw1, string dw2, out double value)
        {
            // -1 is what callers see when the lookup fails.
            value = -1;

            int xs1;
            string s1 = ParsDw(dw1, out xs1);
            int xs2;
            string s2 = ParsDw(dw2, out xs2);
            if (s1 == s2)
            {
                // Same base: "m" to "1000m" gives xs3 3 and value 1000, while "1000m" to "m" gives
                // 0.001.
                int xs3 = xs2 - xs1;
                if (xs3 > 0)
                    value = Math.Pow(10, xs3);
                else if (xs3 < 0)
                    value = 1.0 / Math.Pow(10, -xs3);
                else
                    value = 1;
                return true;
            }

            if (!Dwxs.TryGetValue(s1 + s2, out double temp))//单位配置，无论顺序，所以没必要配置反转数据
            {
                if (!Dwxs.TryGetValue(s2 + s1, out temp))
                {
                    value = -1;
                    return false;
                }
                temp = 1 / temp;
            }
            // Continuing the example, GetValue("x","1000y") gives 0.002 * 10^3 = 2, and
            // GetValue("1000y","x") gives 500 * 10^-3 = 0.5. Only table lookups are logged.
            value = temp * Math.Pow(10, xs2 - xs1);
            XxjSysService.SysLogMsg("调用单位转换：" + dw1 + "=" + value + dw2, false);
            return true;
        }


        /// <summary>
        /// 解析单位
        /// </summary>
        /// <param name="dw"></param>
        /// <param name="xs"></param>
        /// <returns></returns>
        private static string ParsDw(string dw, out int xs)
        {
            int xs1 = 0;
            const string valString = "1234567890.";
            int chIndex = 0;
            // Counts the leading characters that are digits or '.'.
            while (chIndex < dw.Length)
            {
                if (valString.IndexOf(dw[chIndex]) <= -1)
                {
                    break;
                }
                chIndex++;
            }

            // An all-numeric string such as "100", or an empty one, is returned unchanged with
            // exponent 0.
            if (chIndex == dw.Length)
            {
                xs = 0;
                return dw;
            }
            else
            {
                string temp = dw.Substring(0, chIndex);
                string temp2 = dw.Substring(chIndex);
                if (!int.TryParse(temp, out xs1))
                {
                    // An empty prefix cannot be parsed, so plain "m" is treated as 1, giving
                    // exponent 0 and the base "m".
                    xs1 = 1;
                }
                xs = xs1 > 0 ? (int)Math.Round(Math.Log(xs1, 10)) : 0;
                // Only an exact power of ten loses its prefix: "1000m" becomes "m" with xs 3.
                // "500g" rounds log10 500 to 3, fails the 10^3 check and is returned whole with xs
                // 0.
                if (xs1 > 0 && Math.Pow(10, xs) == xs1)
                {
                    temp = "";
                }
                else
                {
                    xs = 0;
                }
                return temp + temp2;
            }
        }
    }

    /// <summary>
    /// One configuration row as read: the raw unit1 and unit2 strings and their positive factor.
    /// </summary>
    public class UnitItem
    {
        private string _Dw1;
        private string _Dw2;
        private double _Value;

        public string Dw1
        {
            get
            {
                return _Dw1;
            }

            set
            {
                _Dw1 = value;
            }
        }

        public string Dw2
        {
            get
            {
                return _Dw2;
            }

            set
            {
                _Dw2 = value;
            }
        }

        public double Value
        {
            get
            {
                return _Value;
            }

            set
            {
                _Value = value;
            }
        }
    }
}
