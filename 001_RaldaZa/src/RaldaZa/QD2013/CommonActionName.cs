namespace RaldaZa.QD2013
{
    /// <summary>
    /// 交给当前扩展视图执行的通用命令（BaseExpansionView.InvokeAction）。
    /// </summary>
    public enum CommonActionName
    {
        /// <summary>
        /// 保存
        /// </summary>
        Save
    }
}
