/*
 * Declares 增加大型设备机械检查 as an XmOperation, run through DoAction(XmOperationArgs), importing the 需求05
 * namespace.
 */
using RaldaZa.QD2013;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.BaseService.DataService;

using RaldaZa.QD2013.QdViewShare.需求05;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 增加大型设备机械检查 : XmOperation
    {
    }
}
