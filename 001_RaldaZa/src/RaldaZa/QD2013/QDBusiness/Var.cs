namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 窗口间共用的设置
    /// </summary>
    public static class Var
    {
        /// <summary>本地工程数据清单查找勾选的匹配字段（以 '│' 分隔）</summary>
        public static string SearchByLocalListDataForm_FilterMode = "子目名称";
    }
}
