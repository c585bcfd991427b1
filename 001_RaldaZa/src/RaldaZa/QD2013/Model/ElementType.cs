/*
 * Element kinds with Description attributes; after None (0), each value is a distinct power of two
 * from 1 up to 256, so values occupy separate bits even though the enum carries no Flags
 * attribute.
 */
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    public enum ElementType : int
    {
        /// <summary>
        /// None is the only member with an empty description.
        /// </summary>
        [Description("")]
        None = 0,
        [Description("所有")]
        All = 1,
        [Description("工程文档")]
        Doc = 2,
        [Description("单项工程")]
        Dx = 4,
        [Description("单位工程")]
        Dw = 8,
        [Description("分项工程")]
        Fx = 16,
        [Description("子分项工程")]
        ZFx = 32,
        [Description("清单/定额")]
        Xm = 64,
        [Description("消耗量")]
        Hl = 128,
        [Description("目录")]
        GcCatalog = 256,
    }
}
