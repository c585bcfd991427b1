namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 常用变量
    /// </summary>
    public static class Const
    {
        /// <summary>
        /// GcVer is a const, so its text is copied into every assembly that uses it when that
        /// assembly is built; changing it needs those assemblies rebuilt.
        /// </summary>
        public const string GcVer = "11.25";
        public const string JsGzName = "默认计算规则";
        public const string PrintSetName = "打印选项";
        public const string SaveLogName = "文档保存日志";
        public const string GsFyName = "概算费用";
        /// <summary>
        /// 1点 福建
        /// 2点 重庆
        /// 3点  四川
        /// </summary>
        public const string Ljbs = "计价2017(福建)";
    }
}
