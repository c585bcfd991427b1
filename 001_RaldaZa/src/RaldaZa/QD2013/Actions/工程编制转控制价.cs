/*
 * Estimate-to-tender-cap command; sets IsToKZJ true, matching the base default, so ToKzjState
 * runs.
 */
using DevExpress.Spreadsheet;
using RaldaZa.Framework.Core;
using DevExpress.Utils;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Actions
{
    [Cmd("工程.编制转控制价")]
    public class 工程编制转控制价 : 工程控制价
    {
        public 工程编制转控制价()
        {
            IsToKZJ = true;
        }
    }
}
