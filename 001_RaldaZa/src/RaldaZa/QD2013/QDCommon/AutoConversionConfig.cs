/*
 * Keeps one lazily built, process-wide map from unit keys to conversion factors. UnitItems and
 * GetValue both call LoadData before reading, and LoadData fills the map only while it is still
 * null, so later changes to Load or to the XML do not rebuild it. When Cfg.HasConfigMode(Load) is
 * true, each child element under the XPATH_SLZH_DATA node becomes an entry, keyed by element name,
 * with its inner text parsed as a double. Otherwise six built-in units each get a factor of 1.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RaldaZa.Web;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 自动换算配置
    /// </summary>
    public static class AutoConversionConfig
    {
        /// <summary>
        /// 计量单位项
        /// </summary>
        private static Dictionary<string,double> _unitItems;

        /// <summary>
        /// Passed to Cfg.HasConfigMode on the first load only; setting it after the map exists has
        /// no effect.
        /// </summary>
        public static bool Load;

        /// <summary>
        /// 计量单位项
        /// </summary>
        public static Dictionary<string, double> UnitItems
        {
            get
            {
                LoadData();
                return AutoConversionConfig._unitItems;
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        private static void LoadData()
        {
            if (_unitItems == null)
            {
                if (Cfg.HasConfigMode(Load))
                {
                    XmlDocument doc = MyXmlDocument.Load();
                    XmlNode node = doc.SelectSingleNode(Constant.XPATH_SLZH_DATA);

                    // The map is assigned before the loop runs. If the loop throws, the partly
                    // filled map stays cached and is never reloaded.
                    _unitItems = new Dictionary<string, double>();

                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        // A repeated element name makes Add throw, and text that is not a number
                        // makes double.Parse throw.
                        _unitItems.Add(childNode.Name, double.Parse(childNode.InnerText));
                    }
                }
                else
                {
                    _unitItems = new Dictionary<string, double>();
                    _unitItems.Add(Constant.UNIT_M3, 1);
                    _unitItems.Add(Constant.UNIT_利库空车重量差, 1);
                    _unitItems.Add(Constant.UNIT_km, 1);
                    _unitItems.Add(Constant.UNIT_个, 1);
                    _unitItems.Add(Constant.UNIT_座, 1);                   
                    _unitItems.Add(Constant.UNIT_t, 1);
                }
            }
        }

        /// <summary>
        /// 取值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Nullable<double> GetValue(string key)
        {
            LoadData();
            double value;
            if (_unitItems.TryGetValue(key, out value))
            {
                return value;
            }
            // An unknown key returns null instead of throwing, so callers can tell an unlisted
            // unit apart from a factor.
            return null;
        }
    }
}
