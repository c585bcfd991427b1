/*
 * Declares 定额叠加 as an XmOperation, run through DoAction(XmOperationArgs), with WinForms, UI
 * service and dispatcher threading namespaces imported.
 */
using System.Windows.Forms;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.BaseService.UIService;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model.DataCenter;
using System.Windows.Threading;
using RaldaZa.QD2013.MoneyControler;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 定额叠加 : XmOperation
    {
    }
}
