namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Values kept for the session.
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// The module settings read last; null (after a restore of the defaults) has them read
        /// again.
        /// </summary>
        public static object ModuleSetting { get; set; }

        // 配置文件（xml）项的元素名与属性名，CfgItem 按这些名字读写一个配置项
        public const string CFG_ITEM = "Item";
        public const string CFG_ATTR_NAME = "Name";
        public const string CFG_ATTR_VALUE = "Value";
        public const string CFG_ATTR_GROUP = "Group";
        public const string CFG_ATTR_VISIBLE = "Visible";
        public const string CFG_ATTR_ENABLE = "Enable";
        public const string CFG_ATTR_DEFAULT = "Default";
        public const string CFG_ATTR_DEFAULTNEW = "DefaultNew";
        public const string CFG_ATTR_CAPTION = "Caption";
        public const string CFG_ATTR_ITEMS = "Items";
        public const string CFG_ATTR_TYPE = "Type";
        public const string CFG_ATTR_NOTE = "Note";

        /// <summary>
        /// 默认值的前缀：以它开头的默认值是程序内置的，不是从配置文件读到的
        /// </summary>
        public const string CFG_DEFAULT = "Default";

        /// <summary>
        /// 按片区分列的多个值之间的分隔符（"a,b,c"：第 1、2、3 片区各取一个）
        /// </summary>
        public const char RELATION_MForNToNorM_CHAR = ',';

        // 材料库的名称：FindLibraryByName 按这些名字找库（自定义库即用户补充材料库）
        public const string ConstNameJl = "吉林";
        public const string ConstNameHb = "湖北";
        public const string ConstNameFb = "发布";
        public const string ConstNameZdy = "自定义";

        /// <summary>
        /// 是否按标准材料库匹配（为 true 时材料导航用 ConstNameFb 库，否则用自定义库）
        /// </summary>
        public static bool IsNeedMeachingMaterial { get; set; }

        /// <summary>
        /// The name a workspace's active catalog is asked for by.
        /// </summary>
        public const string ActiveCatalog = "ActiveCatalog";
    }
}
