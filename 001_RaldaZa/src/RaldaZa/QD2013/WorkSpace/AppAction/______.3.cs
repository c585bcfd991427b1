using System.Windows.Forms;
using RaldaZa.QD2013.WorkSpace.Forms;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 定额问题解答
    /// </summary>
    [CmdAttribute("定额问题解答")]
    public class 定额问题解答 : AppWorkspaceAction
    {
       
    }
}
