/*
 * Tender-cap-to-estimate command: clears IsToKZJ, so the inherited action calls ToSqState and
 * skips projects IsSqGc already reports.
 */
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    [Cmd("工程.控制价转编制")]
    public class 工程控制价转编制 : 工程控制价
    {
        public 工程控制价转编制()
        {
            IsToKZJ = false;
        }
    }
}
