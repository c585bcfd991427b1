namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// 组价记录标识（Tag）的读取：一个标识由 '|' 分成几段，按段号（从 1 起）取其中一段
    /// </summary>
    public static class QumeView
    {
        /// <summary>
        /// 标识的第 index 段；没有这一段时为空串
        /// </summary>
        public static string SelectTag(int index, string tag)
        {
            if (string.IsNullOrEmpty(tag) || index < 1)
                return string.Empty;
            string[] parts = tag.Split('|');
            return index <= parts.Length ? parts[index - 1] : string.Empty;
        }
    }
}
