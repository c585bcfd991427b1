/*
 * Two adjustment rule groups: the general rules (0) and everything else (1).
 */
namespace RaldaZa.QD2013.Model
{
    public enum AdjustRuleGroupType
    {
        通用规则,
        其它,
    }
}
