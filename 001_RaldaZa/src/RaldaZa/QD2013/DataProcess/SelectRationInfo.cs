/*
 * Tracks the specialty of the selected ration library. A missing configuration entry gives an
 * empty custom name, so a null SpecialtyName never equals it.
 */
using RaldaZa.QD2013.Modular;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// 定额导航中当前选中的定额库：它的专业名（未选时为 null），与自定义定额库的专业名（配置项；两者相同即选中的是自定义定额库）
    /// </summary>
    public static class SelectRationInfo
    {
        public static string SpecialtyName { get; set; }

        public static string CustomRationSpecialtyName
        {
            get { return GlobalData.Configs[SpecialtyResx.your + SpecialtyResx.CustomRationSpecialtyName] ?? string.Empty; }
        }
    }
}
