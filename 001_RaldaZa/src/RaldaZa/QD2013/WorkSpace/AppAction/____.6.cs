using System.Windows.Forms;
using RaldaZa.Framework.Core.Config;
using RaldaZa.Framework.Core.Net;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Enum;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.QD2013.Common;

namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 检查更新
    /// </summary>
    [CmdAttribute("检查更新")]
    public class 检查更新 : AppWorkspaceAction
    {
      
    }
}
