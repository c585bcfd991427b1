namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// Keys of the session's properties that the main window sets and reads.
    /// </summary>
    public static class SessionData
    {
        public const string 用户信息 = "用户信息";
        public const string 用户名 = "用户名";
        public const string 窗体字体大小 = "窗体字体大小";
        public const string 工号 = "工号";
        public const string 单位名称 = "单位名称";
    }
}
