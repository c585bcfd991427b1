/*
 * Kinds of adjustable value; the first four are implicitly 0 to 3, so explicit numbering continues
 * from Dj = 4 up to Xxj = 14.
 */
namespace RaldaZa.QD2013.Model
{
    public enum AdjustValueType
    {
        单价,
        数量,
        企管费率,
        利润率,
        Dj = 4,
        FixedPrice = 5,
        FxCjF = 6,
        FxFl = 7,
        FxLr = 8,
        JxGateDj = 9,
        PercentCost = 10,
        PercentFx = 11,
        /// <summary>
        /// SL (12) and Sl (13) are separate members that differ only in letter case.
        /// </summary>
        SL = 12,
        Sl = 13,
        Xxj = 14,
    }
}
