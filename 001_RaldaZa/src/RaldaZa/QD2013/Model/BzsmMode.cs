using System.ComponentModel;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 备注说明存储模式
    /// </summary>
    public enum BzsmMode
    {
        /// <summary>
        /// 直接编辑
        /// </summary>
        [Description("直接编辑")]
        DirctEdit,
        /// <summary>
        /// 使用模板
        /// </summary>
        [Description("使用模板")]
        UseTemplete
    }
}
