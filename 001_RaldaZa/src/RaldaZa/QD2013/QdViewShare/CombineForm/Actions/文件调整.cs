/*
 * Declares 文件调整 as an XmOperation, run through DoAction(XmOperationArgs), with WinForms imported.
 */
using System.Windows.Forms;

using RaldaZa.QD2013;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.BaseService.DataService;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.Model;


namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 文件调整 : XmOperation
    {
    }
}
