/*
 * Two fee item kinds with explicit values: 条件 is 0 and 费率 is 1.
 */
namespace RaldaZa.QD2013.取费设置
{
    public enum FeeItemKind
    {
        条件 = 0,
        费率 = 1,
    }
}
