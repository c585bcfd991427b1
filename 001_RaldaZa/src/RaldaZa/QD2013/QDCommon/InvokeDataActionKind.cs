namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 数据计算接口操作方式
    /// </summary>
    public enum InvokeDataActionKind
    {
        /// <summary>
        /// Auto = 0 is the default kind.
        /// </summary>
        Auto = 0,
        Add = 1,
        Repalce = 2,
    }
}
