/*
 * Keeps the current view's content-table string in a shared static field. GetJsTable returns it as
 * stored.
 */
namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 当前视图要显示的含量表
    /// </summary>
    public static class CurrentViewMap
    {
        /// <summary>
        /// 含量表串（“#表码&amp;名称&amp;序号&amp;列名”逐个相接；没有为空）
        /// </summary>
        public static string JsTable = string.Empty;

        public static string GetJsTable()
        {
            return JsTable;
        }
    }
}
