/*
 * Declares 砼换算 as an XmOperation, run through DoAction(XmOperationArgs), with the data service and
 * data center namespaces imported.
 */
using System.Windows.Forms;

using RaldaZa.QD2013;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.BaseService.DataService;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.DataCenter;
using RaldaZa.QD2013.MoneyControler;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 砼换算 : XmOperation
    {
    }
}
