namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// The item kinds (XmItem.CurType) 材料指引窗口 tells apart.
    /// </summary>
    public static class ConstSchemeType
    {
        public const string ZcType = "主要材料";
        public const string ZgfTz = "暂估材料";
        public const string DbcsDdwc = "设备";
        public const string BzqdType = "清单";
        public const string BzdeType = "定额";
    }
}
