/*
 * Names three kinds of consumption item as plain enum values.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 消耗量的种类：清单项下的（Bq）、人工辅材（RgJsCl）、主材（ZcCl）
    /// </summary>
    public enum ClItemType
    {
        Bq,
        RgJsCl,
        ZcCl,
    }
}
