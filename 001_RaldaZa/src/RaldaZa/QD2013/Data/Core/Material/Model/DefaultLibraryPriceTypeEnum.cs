/*
 * Lists default price kinds; underlying values follow declaration order, ZxPrice 0 and CzPrice 1.
 */
namespace RaldaZa.QD2013.Data.Core.Material.Model
{
    /// <summary>
    /// 资材默认取的价格：执行价或参考价
    /// </summary>
    public enum DefaultLibraryPriceTypeEnum
    {
        ZxPrice,
        CzPrice
    }
}
