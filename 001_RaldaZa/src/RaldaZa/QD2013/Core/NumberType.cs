namespace RaldaZa.QD2013.Core
{
    /// <summary>
    /// How a number is written by HelpClass.SwitchToChinese (the numbering rules 数字, 中文小写,
    /// 中文大写 of the project features).
    /// </summary>
    public enum NumberType
    {
        数字,
        小写汉字,
        大写汉字,
    }
}
