using System.Collections.Generic;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// Bill codes: the original (national) part of a bill item's code.
    /// </summary>
    public static class BusinessHelper
    {
        /// <summary>
        /// The first nine characters of a bill code (its national code, without the item's three-digit
        /// serial); a shorter code is its own original; null gives "".
        /// </summary>
        public static string GetOriginalQDCode(string bh)
        {
            if (bh == null) return "";
            return bh.Length > 9 ? bh.Substring(0, 9) : bh;
        }
    }

    /// <summary>
    /// Code tables the bill commands read.
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// 远程（涨价远程）材料：其数据随上级定额重新取
        /// </summary>
        public static bool IsRisingRemote(RaldaZa.QD2013.Model.MaterialType type)
        {
            return type == RaldaZa.QD2013.Model.MaterialType.涨价远程;
        }

        /// <summary>
        /// The codes an original bill code has in the bill code editions the program is given, oldest
        /// first (the last is the current one); empty until an edition table is given.
        /// </summary>
        public static readonly Dictionary<string, string[]> qdcodes = new Dictionary<string, string[]>();

        /// <summary>
        /// The value of the key; default when the dictionary has none (or the key is null).
        /// </summary>
        public static TValue TryGet<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            if (dictionary == null || key == null || !dictionary.TryGetValue(key, out value))
                return default(TValue);
            return value;
        }

        /// <summary>
        /// Whether a ration code is a machine-fee code (机械费, JX...), which 重置定额编码 leaves as it is.
        /// </summary>
        public static bool IsEquipmentFee(string bh)
        {
            return bh != null && bh.StartsWith("JX", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The number a text holds; 0 for an empty or unreadable text.
        /// </summary>
        public static double ConvertToDouble(string text)
        {
            double value;
            return double.TryParse(text, out value) ? value : 0;
        }
    }
}
