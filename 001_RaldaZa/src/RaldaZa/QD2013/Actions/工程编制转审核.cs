/*
 * Estimate-to-audit command: sets IsToCheck to true, so the inherited action flips IsCheck only
 * when it is false.
 */
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    [Cmd("工程.编制转审核")]
    public class 工程编制转审核 : 工程审核
    {
        public 工程编制转审核()
        {
            IsToCheck = true;
        }
    }
}
