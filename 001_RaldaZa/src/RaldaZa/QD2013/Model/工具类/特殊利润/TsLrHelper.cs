/*
 * Finds the special-profit category for a quota number among the TsLrXm items loaded through the
 * XmlConfigHelper base.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model.工具类.特殊利润
{
    /// <summary>
    /// 特殊利润的辅助类
    /// </summary>
    public class TsLrHelper : QDCommon.XmlConfigHelper<TsLrXm>
    {
        public override void Load(XElement element)
        {
            base.Load(element);
        }

        public string GetLrLb(string deBh)
        {
            // Takes the first item whose '|'-separated Defw contains deBh as an exact piece; if no
            // item matches, the result is an empty string.
            var lrXm = this.FirstOrDefault(lrXm1 => lrXm1.Defw.Split('|').Contains(deBh));

            return lrXm == null ? String.Empty : lrXm.LrLb;
        }
    }
}
