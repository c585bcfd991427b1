/*
 * Property types valued 0 and 1, each with a Description attribute.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    public enum GcPropType : int
    {
        [Description("取费条件")]
        FyTj = 0,
        [Description("其它")]
        Other = 1,
    }
}
