/*
 * Enumerations for Excel conversion: scheme table level, convert state, numbering rule and code
 * rule. Their values follow declaration order starting from 0.
 */
namespace RaldaZa.QD2013.Excel.Core
{
    /// <summary>方案表类型</summary>
    public enum FaType
    {
        单位工程指标表,
        单项工程指标表,
        建设项目指标表
    }

    /// <summary>转换状态</summary>
    public enum ExcelConvertState
    {
        新增,
        修改
    }

    /// <summary>序号规则</summary>
    public enum NumberRuleMode
    {
        部颁,
        自定义
    }

    /// <summary>编码规则</summary>
    public enum SityMode
    {
        通用,
        定制
    }
}
