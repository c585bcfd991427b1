/*
 * Remembers, across calls, every code key and unit price seen so far. A later item with a known
 * key but a different price is reported as a mismatch. ClearData resets the record.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.CheckElementBusiness
{
    public static partial class HlSameDjUnit
    {
        private static readonly Dictionary<string, ClItem> Datalist;
        static HlSameDjUnit()
        {
            Datalist = new Dictionary<string, ClItem>();
        }
        public static bool IsSameDj(HLItem hl)
        {
            var item = new ClItem();
            item.Update(hl);
            return IsSameDj(item);
        }
        public static bool IsSameDj(ClHzItem clHzItem)
        {
            var item = new ClItem();
            item.Update(clHzItem);
            return IsSameDj(item);
        }
        private static bool IsSameDj(ClItem clItem)
        {
            var code = GetHashCode(clItem);
            if (Datalist.ContainsKey(code))
            {
                return true;
            }
            // A new key/price pair is compared with every stored entry, and any entry with the
            // same BmKey whose price differs by more than 1e-10 returns false without storing
            // anything. For example, once key A at 5.0 is stored, A at 5.5 returns false and A at
            // 5.0 hits the fast path above.
            foreach (var v in Datalist.Values)
            {
                if (v.BmKey == clItem.BmKey
                    && Math.Abs(v.DJ - clItem.DJ) > 1e-10)
                {
                    return false;
                }
            }
            Datalist.Add(code, clItem);
            return true;
        }
        private static string GetHashCode(ClItem clItem)
        {
            return clItem.BmKey + "@@"
                + clItem.DJ;
        }
        public static void ClearData()
        {
            Datalist.Clear();
        }
    }
}
