using RaldaZa.QD2013;

namespace 计算式.Action.Derived_Actions
{
    /// <summary>
    /// Registered as 计算式.追加图形计算式. All behaviour comes from the base class.
    /// </summary>
    [Cmd("计算式.追加图形计算式")]
    public class 追加图形计算式 : ExpressionViewAction
    {
    }
}
