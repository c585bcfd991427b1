using RaldaZa.QD2013.Common;
using RaldaZa.QD2013.Common.Common;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.Document;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.Data;
using RaldaZa.QD2013.Math;
using RaldaZa.QD2013.Property;
using RaldaZa.QD2013.QDBusiness.Matching;
using RaldaZa.QD2013.Cx.ServiceFactory;
using RaldaZa.QD2013.Cx.ServiceFactory.Models.Request;
using DevExpress.XtraEditors;
using RaldaZa.QD2013.Cx.ServiceFactory.Models.Response;
 using RaldaZa.QD2013.QDBusiness.Enum;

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
