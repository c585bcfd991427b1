/*
 * Property kinds numbered 0 to 2, with All as 0, each carrying a Description attribute.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    public enum GcPropKind : int
    {
        [Description("所有属性")]
        All = 0,
        [Description("常规属性")]
        Normal = 1,
        [Description("默认属性")]
        Default = 2,
    }
}
