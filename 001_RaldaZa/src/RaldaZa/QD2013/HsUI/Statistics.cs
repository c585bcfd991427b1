using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.HsUI
{
    /// <summary>
    /// Totals of a bill item the conversion forms refresh after its lines changed.
    /// </summary>
    public static class Statistics
    {
        /// <summary>
        /// 刷新人工费等: the item's labour and machine adjustments are worked out again from its ration coefficients and
        /// the item is marked for calculation.
        /// </summary>
        public static void RefreshRGFDF(XmItem xm)
        {
            if (xm == null)
                return;
            TreeListUtils.CalculateRgJxfFromRationXmItem(xm);
            xm.RealValue();
        }
    }
}
