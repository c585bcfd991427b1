/*
 * Declares 材料设置 as an XmOperation, run through DoAction(XmOperationArgs), importing the 材料
 * namespace.
 */
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.MoneyControler;

using RaldaZa.QD2013.QdViewShare.材料;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 材料设置 : XmOperation
    {
    }
}
