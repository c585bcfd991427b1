/*
 * Check rule for HLItem elements that records an error when Multiple is positive and
 * CommonUtils.IsUnEffectDecimalHasValue returns true for MultipleNoTax.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// 甲供材料税后价格没填
    /// </summary>
    [ElementCheck("甲供税后为空")]
    internal class 甲供税后为空 : ElementCheck
    {
        public override bool Check(Element element, ClHzHelper clHzHelper)
        {
            // This is a direct cast, so an element that is not an HLItem throws
            // InvalidCastException.
            var hl = (HLItem)element;
            var result = hl.Multiple > 0 && CommonUtils.IsUnEffectDecimalHasValue(hl.MultipleNoTax);
            SetCheckResult(element, result ? CheckResult.Error : CheckResult.Pass);
            return result;
        }

        public 甲供税后为空():base(false,true,false)
        {

        }
    }
}
