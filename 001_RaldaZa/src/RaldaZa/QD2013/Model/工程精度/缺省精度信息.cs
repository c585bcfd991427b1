namespace RaldaZa.QD2013.Model.工程精度
{
    /// <summary>
    /// 缺省精度信息: the value under Key of a setting row is its default accuracy rules
    /// (AccuracyRule[]).
    /// </summary>
    public static class 缺省精度信息
    {
        public const string Key = "缺省精度信息";
    }
}
