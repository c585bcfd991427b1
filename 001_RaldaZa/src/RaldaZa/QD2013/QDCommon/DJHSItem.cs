/*
 * Plain data holder with no logic: two parallel groups of BH, MC and L strings, an Except string,
 * and a find/replace string pair.
 */
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 计算公式配置文件对应的项
    /// </summary>
    public class DJHSItem
    {
        public string BH1 { get; set; }
        public string MC1 { get; set; }
        public string L1 { get; set; }
        public string BH2 { get; set; }
        public string MC2 { get; set; }
        public string L2 { get; set; }
        public string Except { get; set; }
        public string FindSubStr { get; set; }
        public string ReplaceStr { get; set; }
        /// <summary>
        /// Auto-property of reference type, so it stays null until a caller assigns one.
        /// </summary>
        public DJHSInputItem InputItem { get; set; }
    }
}
