using RaldaZa.QD2013.WorkSpace.Forms;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 版本信息
    /// </summary>
    [CmdAttribute("版本信息")]
    public class 版本信息 : AppWorkspaceAction
    {
       
    }
}
