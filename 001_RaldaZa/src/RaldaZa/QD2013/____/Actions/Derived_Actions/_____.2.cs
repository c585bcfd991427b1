using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总.Actions.Derived_Actions
{
    /// <summary>
    /// Adds no behaviour beyond ClhzViewAction.
    /// </summary>
    [Cmd("材料汇总.市场价设置")]
    public class 市场价设置 : ClhzViewAction
    {
    }
}
