using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// Small helpers of the calculation.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// The quantity a bill item is calculated with: its SL, 0 for a deleted item.
        /// </summary>
        public static double CheckNotIsCalcDiseaseAndGetSl(XmItem xmItem)
        {
            if (xmItem == null || xmItem.Deleted)
            {
                return 0.0;
            }
            return xmItem.SL;
        }

        /// <summary>
        /// The element a machine rule's formula is worked out on: a material of the rule's material code (Clbh) and name.
        /// </summary>
        public static Element CreateJxzxCalcInfo(JxzxCalcRuleItem ruleItem)
        {
            ClItem clItem = new ClItem();
            clItem.BH = ruleItem.Clbh;
            clItem.MC = ruleItem.Mc;
            return clItem;
        }
    }
}
