using RaldaZa.Framework.Core;
using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 内置类别
    /// </summary>
    public enum BuiltInCategory
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("")]
        OST_None,
        //工程目录
        [Description("目录")]
        OST_GcCategory = OST_None + 1000001,
        /// <summary>
        /// 项目
        /// </summary>
        [Description("项目")]
        OST_XmElement = OST_None + 1000002,
        /// <summary>
        /// 消耗量
        /// </summary>
        [Description("含量")]
        OST_HLElement = OST_None + 1000003,
    }
}
