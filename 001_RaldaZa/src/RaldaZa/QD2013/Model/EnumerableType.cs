/*
 * Enumerable kinds numbered 0 to 4 in sequence, each with a Description attribute; None's
 * description is empty.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    public enum EnumerableType : int
    {
        [Description("")]
        None = 0,
        [Description("目录")]
        Catalog = 1,
        [Description("项目")]
        Xm = 2,
        [Description("含量")]
        Hl = 3,
        [Description("费用")]
        Fy = 4,
    }
}
