/*
 * The call order is: call Execute, then read QdItems.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 在当前工程中找出套用了定额库定额（有定额编号）的项目
    /// </summary>
    public interface IGczjFindFromRaIdCommand
    {
        DekwDocument QdItems { get; }

        void Execute();
    }
}
