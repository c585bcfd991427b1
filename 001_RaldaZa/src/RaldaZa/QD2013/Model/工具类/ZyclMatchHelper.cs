using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.工具类
{
    public static class ZyclMatchHelper
    {
        /// <summary>
        /// The categories a match takes (HLItem.LB values, or "甲供" for the client-supplied lines); null when
        /// there are none.
        /// </summary>
        public static List<string> GetFilterContainer(List<string> types)
        {
            return types == null || types.Count == 0 ? null : new List<string>(types);
        }
    }
}
