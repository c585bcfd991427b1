/*
 * Declares 辅助定额 as an XmOperation, run through DoAction(XmOperationArgs), which holds one static
 * set of code strings.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model.DataCenter;
using RaldaZa.QD2013.XmConfiger;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare.Common;
using RaldaZa.QD2013.QDCommon;
using System.Windows.Threading;
using RaldaZa.QD2013.MoneyControler;
using RaldaZa.QD2013.BaseService.UIService;

namespace RaldaZa.QD2013.QdViewShare.CombineForm.Actions
{
    public class 辅助定额 : XmOperation
    {
        /// <summary>
        /// Static, so every 辅助定额 instance shares this one set; it stays null until it is assigned.
        /// </summary>
        private static HashSet<string> fzdeHCodes = null;
    }
}
