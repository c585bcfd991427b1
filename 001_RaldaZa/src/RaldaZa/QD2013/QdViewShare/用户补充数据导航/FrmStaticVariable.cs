namespace RaldaZa.QD2013.QdViewShare.用户补充数据导航
{
    /// <summary>
    /// 用户补充数据窗体共用的值：当前清单表名、计价方式与根目录的 ID
    /// </summary>
    public static class FrmStaticVariable
    {
        /// <summary>
        /// 当前清单表名（清单导航按它取管理对象）
        /// </summary>
        public static string _currentSheetName = "企业清单";

        /// <summary>
        /// 计价方式：总承包时只显示启用的目录
        /// </summary>
        public static Data.Core.Calculate.Model.QdCalcType _qdCalcType = Data.Core.Calculate.Model.QdCalcType.Normal;

        /// <summary>
        /// 根目录的 ID：插入到根级的目录以它为父
        /// </summary>
        public static int _fixedOprateElementID = -1;
    }
}
