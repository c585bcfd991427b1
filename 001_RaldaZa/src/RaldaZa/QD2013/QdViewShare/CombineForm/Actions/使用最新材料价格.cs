/*
 * Declares 使用最新材料价格 as an XmOperation, so it is run through the base class's abstract
 * DoAction(XmOperationArgs).
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.DataCenter;

using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.MoneyControler;

using RaldaZa.QD2013.QdViewShare.Outherm;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 使用最新材料价格: XmOperation
    {
    }
}
