namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 字符串比较
    /// </summary>
    public static class Str
    {
        /// <summary>
        /// 其他专业的名称（电气、给排水、通风空调）
        /// </summary>
        public const string dq = "电气";
        public const string gps = "给排水";
        public const string kt = "通风空调";

        /// <summary>
        /// 两串逐字相同(区分大小写)；两者都为 null 时相同
        /// </summary>
        public static bool StrCmp(string first, string second)
        {
            return string.Equals(first, second, System.StringComparison.Ordinal);
        }
    }
}
