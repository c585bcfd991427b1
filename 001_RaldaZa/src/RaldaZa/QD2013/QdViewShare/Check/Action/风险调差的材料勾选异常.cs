/*
 * Check rule that works through the element's root. When the root is an HLItem of FyType 差价风险费用,
 * it records an error if any 调差风险费用 extend info has HZJG set, or if more than three extend infos
 * have HZJG set.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using RaldaZa.QD2013.Model.材料;
using System;
using System.Linq;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// 风险调差的材料检查
    /// </summary>
    [ElementCheck("风险调差的材料")]
    public class 风险调差的材料勾选异常 : ElementCheck
    {
        public override bool Check(Element element, ClHzHelper clHzHelper)
        {
            var token = element.GetRoot();
            var parent = token as HLItem;
            if (parent != null && parent.FyType == FyType.差价风险费用)
            {
                // For example, four entries with HZJG true fail, while three pass unless one of
                // them is of type 调差风险费用.
                var result = parent.HzClExtendInfos.Any(x => x.ExtendInfoType == ExtendInfoType.调差风险费用 && x.HZJG == true) || parent.HzClExtendInfos.Where(x => x.HZJG == true).Count() > 3;
                SetCheckResult(element, result ? CheckResult.Error : CheckResult.Pass);
                return result;
            }
            // Any other root records no check result and returns false.
            return false;

        }

        public 风险调差的材料勾选异常() : base(false, true, false)
        {

        }
    }
}
