using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness.Document;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 软件操作说明
    /// </summary>
    [CmdAttribute("软件操作说明")]
    public class 软件操作说明 : AppWorkspaceAction
    {
       

    }
}
