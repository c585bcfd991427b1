/*
 * Declares 预制构件 as an XmOperation, run through DoAction(XmOperationArgs), importing the 需求36 and
 * 需求37 namespaces.
 */
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.MoneyControler;

using RaldaZa.QD2013.QdViewShare.需求36;
using RaldaZa.QD2013.QdViewShare.需求37;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 预制构件 : XmOperation
    {
    }
}
