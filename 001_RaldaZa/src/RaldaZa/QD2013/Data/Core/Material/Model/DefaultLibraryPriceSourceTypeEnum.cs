/*
 * Lists default price sources; underlying values follow declaration order, Self 0 and FromCai 1.
 */
namespace RaldaZa.QD2013.Data.Core.Material.Model
{
    /// <summary>
    /// 资材默认价格的来源：自填或取自材料库
    /// </summary>
    public enum DefaultLibraryPriceSourceTypeEnum
    {
        Self,
        FromCai
    }
}
