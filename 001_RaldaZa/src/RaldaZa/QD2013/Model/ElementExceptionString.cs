namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Messages of the exceptions the catalog model throws when an operation does not fit the
    /// element.
    /// </summary>
    public static class ElementExceptionString
    {
        /// <summary>
        /// A unit work (WORK catalog) has no list of child items.
        /// </summary>
        public const string AllCatalogDisableChildAndway = "单位工程下不能添加子项";

        /// <summary>
        /// A catalog that carries a control-price table has no list of child items.
        /// </summary>
        public const string YhCsKzjTableDisableChildAndway = "含控制价表的目录下不能添加子项";

        /// <summary>
        /// The catalog is not two levels below a unit work.
        /// </summary>
        public const string HandleICatalogError = "找不到所属的单位工程";
    }
}
