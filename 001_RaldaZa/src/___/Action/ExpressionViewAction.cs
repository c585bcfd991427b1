using RaldaZa.QD2013;

namespace 计算式.Action
{
    /// <summary>
    /// Base for formula-list commands, bound to ExpressionForm through the generic argument.
    /// </summary>
    public abstract class ExpressionViewAction : DocumentViewExpansionAction<ExpressionForm>
    {
    }
}
