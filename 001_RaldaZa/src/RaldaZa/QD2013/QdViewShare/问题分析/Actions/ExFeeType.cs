using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// 费用类型 of a project rule: the fee numbers a fee template takes, all together or each on its own (单独取费).
    /// </summary>
    public class ExFeeType : ProjectRuleItem
    {
        public List<string> FeeNos { get; } = new List<string>();

        public List<string> OtherFeeNos { get; } = new List<string>();
    }
}
