namespace RaldaZa.QD2013.QDBusiness.材料指引
{
    /// <summary>材料指引窗口's material categories (its radio buttons).</summary>
    public enum ClGuideFilterEnum
    {
        全部,
        材料,
        机械,
        设备,
        低值易耗,
        甲供材料,
    }
}
