using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 一键填写
    /// </summary>
    [CmdAttribute("工程属性.一键填写")]
    [CheckDog]
    public sealed class 一键填写 : AppWorkspaceAction
    {
       

    }
}
