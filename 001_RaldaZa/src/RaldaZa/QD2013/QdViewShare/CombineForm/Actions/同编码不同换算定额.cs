/*
 * Declares 同编码不同换算定额 as an XmOperation run through DoAction(XmOperationArgs).
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.MoneyControler;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 同编码不同换算定额 : XmOperation
    {
    }
}
