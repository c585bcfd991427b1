using System.Collections.Generic;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// The information-price tool's switches the material windows read (Class1.GetKeyValue): "1" is on.
    /// </summary>
    public static class CxXxjToolClass
    {
        public static class Class1
        {
            /// <summary>
            /// The switches and their values; IL材料设备切换 (the checked materials are what the market
            /// price adjustment window gives back) is on.
            /// </summary>
            public static readonly Dictionary<string, string> Values = new Dictionary<string, string>
            {
                { "IL材料设备切换", "1" }
            };

            public static string GetKeyValue(string key)
            {
                string value;
                return Values.TryGetValue(key, out value) ? value : string.Empty;
            }
        }
    }
}
