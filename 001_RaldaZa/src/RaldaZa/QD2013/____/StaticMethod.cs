namespace RaldaZa.QD2013.工作特征
{
    /// <summary>
    /// 工作特征命令共用的方法
    /// </summary>
    public static class StaticMethod
    {
        /// <summary>
        /// 特征类型的规则提示：类型的名称，类型为空时为空串
        /// </summary>
        public static string GetXmTzTypeTips(string type)
        {
            return string.IsNullOrEmpty(type) ? string.Empty : type.Trim();
        }
    }
}
