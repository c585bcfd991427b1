using System.Collections.Generic;

namespace RaldaZa.QD2013.Excel.Core
{
    /// <summary>
    /// 列匹配标识
    /// </summary>
    public class CMatchIdent
    {
        /// <summary>
        /// 标识
        /// </summary>
        public string Ident { get; set; }
        /// <summary>
        /// 匹配列
        /// </summary>
        public List<CMatchCol> MatchCols { get; set; }

        /// <summary>
        /// 构造列匹配标识
        /// </summary>
        public CMatchIdent()
        {
            // Created here so callers can add columns without a null check.
            MatchCols = new List<CMatchCol>();
        }
    }
}
