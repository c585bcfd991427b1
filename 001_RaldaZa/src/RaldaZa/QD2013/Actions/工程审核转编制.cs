/*
 * Audit-to-estimate command: sets IsToCheck to false, so the inherited action only runs on a
 * project whose IsCheck is true.
 */
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    [Cmd("工程.审核转编制")]
    public class 工程审核转编制 : 工程审核
    {
        public 工程审核转编制()
        {
            IsToCheck = false;
        }
    }
}
