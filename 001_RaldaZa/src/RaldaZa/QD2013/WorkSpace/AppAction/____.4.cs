using RaldaZa.QD2013.Math;
using RaldaZa.QD2013.QDBusiness.Document;
using RaldaZa.QD2013.WorkSpace.Forms;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.Common.PriceFile;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.Report;
using RaldaZa.QD2013.Common;


namespace RaldaZa.QD2013.WorkSpace.AppAction
{
    /// <summary>
    /// 审核报告
    /// </summary>
    [CmdAttribute("审核报告")]
    public class 审核报告 : AppWorkspaceAction
    {
       
    }
}
