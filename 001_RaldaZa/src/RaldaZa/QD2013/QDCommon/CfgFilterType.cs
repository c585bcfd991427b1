/*
 * Two filter kinds; All is 0, the default of an unset value.
 */
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 配置筛选类型
    /// </summary>
    public enum CfgFilterType
    {
        All = 0,
        Visible = 1,
    }
}
