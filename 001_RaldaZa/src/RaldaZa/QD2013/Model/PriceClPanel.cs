namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 人材机价格面板当前显示的产品；未显示时为 null
    /// </summary>
    public static class PriceClPanel
    {
        public static Product Product { get; set; }
    }
}
