/*
 * Check rule that flags a GcCatalog when another GcCatalog under the same parent has the same
 * Tzbm.
 */
using System;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// 目录节点同级别不能出现相同名称
    /// </summary>
    [ElementCheck("名称重复")]
    public class 目录节点同级别不能出现相同名称 : ElementCheck
    {
        public override bool Check(Element element, ClHzHelper clHzHelper)
        {
            GcCatalog catalog = element as GcCatalog;
            var tzResult = false;
            // Non-catalog elements and catalogs without a parent pass. The comparison skips the
            // catalog itself by reference, so each of two siblings sharing a Tzbm is reported when
            // it is checked.
            if (catalog != null && catalog.Parent != null)
            {
                var childrens = catalog.Parent.Childrens.OfType<GcCatalog>();
                tzResult = childrens.Any(item => item != catalog && item.Tzbm == catalog.Tzbm);
            }
            SetCheckResult(element, tzResult ? CheckResult.Error : CheckResult.Pass);
            return tzResult;
        }

        public 目录节点同级别不能出现相同名称() : base(true,true,false)
        {

        }
    }
}
