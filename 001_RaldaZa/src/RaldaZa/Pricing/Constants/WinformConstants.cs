namespace RaldaZa.Pricing.Constants
{
    /// <summary>
    /// Texts the fee adjustment form shows while it works.
    /// </summary>
    public static class WinformConstants
    {
        public const string DoChkProgressMsg = "正在检查工程汇总，请稍候...";
    }
}
