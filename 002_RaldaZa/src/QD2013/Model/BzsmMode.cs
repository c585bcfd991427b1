using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 编制说明编辑方式
    /// </summary>
    public enum BzsmMode
    {
        /// <summary>
        /// 直接编辑
        /// </summary>
        [Description("直接编辑")]
        DirctEdit = 0,
        /// <summary>
        /// 使用模板
        /// </summary>
        [Description("使用模板")]
        UseTemplete = 1
    }
}
