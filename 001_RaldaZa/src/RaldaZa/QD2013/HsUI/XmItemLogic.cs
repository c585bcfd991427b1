using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// Item helpers of the unit-price conversion: a copy of an item (the state before and after a re-analysis).
    /// </summary>
    public static class XmItemLogic
    {
        public static XmItem Clone(XmItem xm)
        {
            return xm == null ? null : xm.Clone();
        }
    }
}
