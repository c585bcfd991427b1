namespace RaldaZa.QD2013.Model.Resources
{
    /// <summary>
    /// 清单项目编辑用的文字常量（编号分隔符、计算式前缀）与数字格式
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// 编号中的分隔符，如 "3.2"
        /// </summary>
        public const string PROPERTY_DATA_MATCHOS = ".";

        /// <summary>
        /// 计算式前缀：以它开头的文字是计算式说明（移入 JSSES）
        /// </summary>
        public const string PROPERTY_DATA_OPENSS = "=";

        /// <summary>
        /// 从计算式说明前去掉的字符
        /// </summary>
        public static readonly char[] PROPERTY_DATA_OPENS = { '=' };

        /// <summary>
        /// 数量显示文字：最多三位小数，去掉末尾的 0
        /// </summary>
        public static string ToFormatStr(double value)
        {
            return value.ToString("0.###");
        }
    }
}
