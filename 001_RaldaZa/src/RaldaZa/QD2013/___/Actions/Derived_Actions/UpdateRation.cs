using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.工程量.Actions.Derived_Actions
{
    /// <summary>
    /// Command 工程量.更新定额; all behaviour comes from FbfxViewAction.
    /// </summary>
    [Cmd("工程量.更新定额")]
    internal class UpdateRation : FbfxViewAction
    {
    }
}
