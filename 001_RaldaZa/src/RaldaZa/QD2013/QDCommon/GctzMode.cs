namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 安装工程的调整方式(GclSetting.GctzMode 的类型;其取值未被任何代码引用)
    /// </summary>
    public enum GctzMode
    {
    }
}
