using System.Globalization;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// Puts a fee row of a safety fee back to the system's values (AqwmsgfAdjustHelper.ResetSysFl).
    /// </summary>
    public static class FxSysItmeHelper
    {
        /// <summary>
        /// The row's rate goes back to its system rate (XTFL) and is no longer a user's rate or held.
        /// </summary>
        public static void ResetSysFl(FyItem fy)
        {
            fy.FLBL = fy.XTFL.ToString(CultureInfo.InvariantCulture);
            fy.IsCustomFl = false;
            fy.VirtualValue4FL = -1;
        }

        /// <summary>
        /// The row's base goes back to the calculated base (JS) and its material fee is no longer held.
        /// </summary>
        public static void ResetBase(FyItem fy)
        {
            fy.BASE = fy.JS;
            fy.VirtualValue4Clfy = -1;
        }
    }

    /// <summary>
    /// Keeps the safety-fee rates of a project within their limit (AqwmsgfAdjustHelper.AdjustLimitAqwmsgf; the
    /// adjusted amounts are written afterwards).
    /// </summary>
    public static class Aqwmsgfupdatehelper
    {
        /// <summary>
        /// 按清单: a safety-fee row of the project's sub-part works whose rate is below the project's control-price
        /// rate (Options.Aqwmsgf.Fl) is raised to it.
        /// </summary>
        public static void qd(Document doc)
        {
            var limit = doc.Options.Aqwmsgf.Fl;
            if (limit <= 0)
                return;
            foreach (var fx in doc.fxgclist)
            {
                foreach (var aqf in fx.jxfyItems)
                {
                    if (aqf.FL < limit)
                        aqf.FLBL = limit.ToString(CultureInfo.InvariantCulture);
                }
            }
        }
    }
}
