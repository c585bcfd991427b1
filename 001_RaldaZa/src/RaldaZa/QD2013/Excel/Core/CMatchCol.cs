namespace RaldaZa.QD2013.Excel.Core
{
    /// <summary>
    /// 列匹配项
    /// </summary>
    public class CMatchCol
    {
        /// <summary>
        /// 列索引
        /// </summary>
        public int Col { get; set; }
        /// <summary>
        /// 匹配项目
        /// </summary>
        public MatchItem Match { get; set; }
    }
}
