namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 基础定额编号匹配项
    /// </summary>
    public class DeBmMatchItem
    {
        /// <summary>
        /// 专业
        /// </summary>
        public string Specialty { get; set; }

        /// <summary>
        /// 编号匹配模式
        /// </summary>
        public string Pattern { get; set; }

        /// <summary>
        /// 匹配结果
        /// </summary>
        public string Ration { get; set; }

        /// <summary>
        /// The pattern is parsed again on every call, so testing many codes repeats that cost each
        /// time.
        /// </summary>
        public bool IsMatched(string debh)
        {
            strobo.Bhs.StringPattern sp = new strobo.Bhs.StringPattern(this.Pattern);
            return sp.IsMatch(debh);
        }
    }
}
