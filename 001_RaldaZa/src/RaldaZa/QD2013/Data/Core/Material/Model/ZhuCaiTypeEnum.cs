/*
 * Lists cost classes; underlying values follow declaration order: RGF 0, ZC 1, JX 2, HSZC 3.
 */
namespace RaldaZa.QD2013.Data.Core.Material.Model
{
    /// <summary>
    /// 资材的费用归类：人工费、主材、机械、特征换算主材
    /// </summary>
    public enum ZhuCaiTypeEnum
    {
        RGF,
        ZC,
        JX,
        HSZC
    }
}
