using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using QB.Model;

namespace QB.Core.DataModels
{
    /// <summary>The named tables and lists a non-competitive fee comparison reads.</summary>
    public enum Bills
    {
        [Description("工程量清单")]
        GC2008QD,
        [Description("工程量清单计价汇总表")]
        DJX_GCLQDJS,
        [Description("其他征集资料名称")]
        QTZJZLJMC,
        [Description("条款")]
        STR_CLAUSE,
        [Description("完整性申明")]
        DEFINITIONCOMPLETE,
        单位工程,
        建设项目,
    }

    /// <summary>How a bid adjusted one of its other fees (其他费): the fee and its amount.</summary>
    [Serializable]
    public class AdjustQtfApproachModel
    {
        public string Name { get; set; }
        public decimal Amount { get; set; }
    }

    /// <summary>The kind of a comparison finding.</summary>
    public enum ResultType
    {
        [Description("非竞争性费用有差异")]
        非竞争性费用有差异,
    }

    public static class BillsExtensions
    {
        /// <summary>The value's Description text, else its name.</summary>
        public static string ToDescriptionOrString(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : field.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return attribute == null ? value.ToString() : attribute.Description;
        }

        /// <summary>The element type as a path segment (its name).</summary>
        public static string ToGbqdtypeString(this ElementType type)
        {
            return type.ToString();
        }

        /// <summary>The element type's text, as a document kind is named.</summary>
        public static string ToElementTypeString(this ElementType type)
        {
            return type.ToDescriptionOrString();
        }
    }
}
