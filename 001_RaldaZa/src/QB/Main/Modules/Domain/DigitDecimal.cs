namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 保留小数位数: the decimal places a control-price calculation template may keep.
    /// </summary>
    public enum DigitDecimal
    {
        零位 = 0,
        一位 = 1,
        二位 = 2,
        三位 = 3,
        四位 = 4
    }
}
