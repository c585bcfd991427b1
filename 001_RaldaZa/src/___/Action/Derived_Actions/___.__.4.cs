using RaldaZa.QD2013;

namespace 计算式.Action.Derived_Actions
{
    /// <summary>
    /// Registered as 计算式.追加. All behaviour comes from the base class.
    /// </summary>
    [Cmd("计算式.追加")]
    public class 追加 : ExpressionViewAction
    {
    }
}
