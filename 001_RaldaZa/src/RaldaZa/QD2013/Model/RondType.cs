/*
 * Rounding modes, with Chinese descriptions on the first six. Normal to Round take 0 to 5, and the
 * lowercase members continue explicitly from 6 to 9.
 */
namespace RaldaZa.QD2013.Model
{
    public enum RondType
    {
        [System.ComponentModel.Description("原始方式")]
        Normal,
        [System.ComponentModel.Description("四舍五入，等于五时也舍去")]
        RoundAndFloorWhenEqualToFive,
        [System.ComponentModel.Description("向上取整")]
        Ceiling,
        [System.ComponentModel.Description("向下取整")]
        Floor,
        [System.ComponentModel.Description("四舍五入为整数 正常中国算法")]
        RoundAwayFromZero,
        [System.ComponentModel.Description("四舍六入五取偶为整数")]
        Round,
        /// <summary>
        /// The lowercase names are separate values: round (8) is not Round (5), and floor (7) is
        /// not Floor (3).
        /// </summary>
        _0 = 6,
        floor = 7,
        round = 8,
        roundup = 9,
    }
}
