/*
 * Keeps a unit project's regional equipment prices in two dictionaries keyed by equipment code.
 * One holds a single new reserve price per code, and the other holds a list of market prices per
 * code. Both dictionaries are created once and exposed only through getters, so callers fill and
 * clear them in place.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 单位工程的地区价格：按设备编码记下的设备新储备价和设备市场信息价
    /// </summary>
    [Serializable]
    public class Dqgl
    {
        private readonly Dictionary<string, ShiChangXinXiJia> _sbXinChuBeiJiaDic = new Dictionary<string, ShiChangXinXiJia>();
        private readonly Dictionary<string, List<ShiChangXinXiJia>> _sbJiaDic = new Dictionary<string, List<ShiChangXinXiJia>>();

        /// <summary>
        /// 设备新储备价（按设备编码）；有时优先于设备市场信息价
        /// </summary>
        public Dictionary<string, ShiChangXinXiJia> SbXinChuBeiJiaDic
        {
            get { return _sbXinChuBeiJiaDic; }
        }

        /// <summary>
        /// 设备市场信息价（按设备编码，一个编码可有多条价格）
        /// </summary>
        public Dictionary<string, List<ShiChangXinXiJia>> SbJiaDic
        {
            get { return _sbJiaDic; }
        }
    }

    /// <summary>
    /// 一条市场信息价
    /// </summary>
    [Serializable]
    public class ShiChangXinXiJia
    {
        /// <summary> 单价 </summary>
        public double DJ { get; set; }

        /// <summary>
        /// 显示用的价格文本：单价（不带多余的小数位）
        /// </summary>
        public string GetResult()
        {
            // Invariant culture always uses a period as the decimal separator, so 12.5 gives
            // "12.5" on any machine locale.
            return this.DJ.ToString(CultureInfo.InvariantCulture);
        }
    }
}
