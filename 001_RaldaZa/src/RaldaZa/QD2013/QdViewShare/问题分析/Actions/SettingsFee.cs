using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// The fee numbers a fee template is saved with for a fee type; null without a type.
    /// </summary>
    public static class SettingsFee
    {
        public static List<string> Get(ExFeeType type, bool isSaveOtherFee)
        {
            if (type == null)
                return null;
            return new List<string>(isSaveOtherFee ? type.OtherFeeNos : type.FeeNos);
        }
    }
}
