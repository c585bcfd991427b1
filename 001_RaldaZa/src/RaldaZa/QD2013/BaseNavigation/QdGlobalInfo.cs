/*
 * Shared settings: IndexMenuBn is a mutable static string that starts at "0", and PrototypeString
 * is a compile-time constant.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 全局约定：原型工程的标识，以及索引菜单开关（"1" 时系数文字不做规范）
    /// </summary>
    public static class QdGlobalInfo
    {
        public static string IndexMenuBn = "0";

        public const string PrototypeString = "Prototype";
    }
}
