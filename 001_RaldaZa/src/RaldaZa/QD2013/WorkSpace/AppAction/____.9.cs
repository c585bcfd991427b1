using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 费用定额
    /// </summary>
    [CmdAttribute("费用定额")]
    public class 费用定额 : AppWorkspaceAction
    {
       

    }
}
