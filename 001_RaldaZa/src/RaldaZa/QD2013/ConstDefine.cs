namespace RaldaZa.QD2013
{
    /// <summary>
    /// 视图共用的名称
    /// </summary>
    public static class ConstDefine
    {
        /// <summary>
        /// 工程量视图（BillQuantityForm）的名称
        /// </summary>
        public const string Const_BillQuantityViewName = "工程量";
    }
}
