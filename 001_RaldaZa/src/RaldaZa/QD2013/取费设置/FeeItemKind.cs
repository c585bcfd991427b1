/*
 * Tells which source a FeeItem wraps and which write-back ApplyChange takes.
 */
namespace RaldaZa.QD2013.取费设置
{
    public enum FeeItemKind
    {
        NONE,
        GcProp,
        FlItem
    }
}
