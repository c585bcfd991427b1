/*
 * Check rule for XmTzItem elements that records an error when GetReuslt reports a 组合项目 with Gcl
 * other than 1, or another type with Gcl of zero.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;
using System;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// 组价工程量异常的判断
    /// </summary>
    [ElementCheck("工程量异常")]
    public class 组价工程量异常 : ElementCheck
    {
        public override bool Check(Element element, ClHzHelper clHzHelper)
        {
            bool result = false;
            // Any other element type records Pass and returns false.
            if (element is XmTzItem)
            {
                var a1 = GetReuslt(x => x.TzType == TzType.组合项目 && x.Gcl != 1, element)
                    || GetReuslt(x => x.TzType != TzType.组合项目 && x.Gcl == 0, element);
                result = result || a1;
            }
            SetCheckResult(element, result ? CheckResult.Error : CheckResult.Pass);
            return result;
        }

        public 组价工程量异常() : base(false, true, false)
        {

        }
    }
}
