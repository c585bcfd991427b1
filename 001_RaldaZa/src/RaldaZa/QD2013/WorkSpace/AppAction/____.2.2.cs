using System.Windows.Forms;
using RaldaZa.QD2013.WorkSpace.Forms;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 定额勘误
    /// </summary>
    [CmdAttribute("工程.定额勘误")]
    public class 定额勘误 : AppWorkspaceAction
    {
       
    }

}
