/*
 * Declares 增加的子项工程量同清单工程量 as an XmOperation run through DoAction(XmOperationArgs).
 */
using System.Windows.Forms;

using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.DataCenter;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 增加的子项工程量同清单工程量 : XmOperation
    {
    }
}
