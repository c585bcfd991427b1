using System.Windows.Forms;
using RaldaZa.QD2013.Common.Utility;
using RaldaZa.QD2013.Common.Common;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.QDBusiness.Document;
using DevExpress.XtraTreeList.Nodes;
using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Common.PriceFile;
using RaldaZa.QD2013.Math;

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
