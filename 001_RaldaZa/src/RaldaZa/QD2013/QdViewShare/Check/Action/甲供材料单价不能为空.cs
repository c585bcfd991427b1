/*
 * Check rule that marks an HLItem as an error when its material Cl has type 甲指 and a market price
 * of exactly zero; any other type or price passes.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// 计取甲供材料没填单价
    /// </summary>
    [ElementCheck("甲供材料单价不能为空")]
    public class 甲供材料单价不能为空 : ElementCheck
    {
        public override bool Check(Element element, ClHzHelper clHzHelper)
        {
            HLItem hl = element as HLItem;
            var result = hl.Cl.ClType == ClDataSourceType.甲指 && hl.Cl.MarketPrice == 0;
            SetCheckResult(element, result ? CheckResult.Error : CheckResult.Pass);
            return result;
        }
        public 甲供材料单价不能为空() : base(false, true, false)
        {

        }
    }
}
