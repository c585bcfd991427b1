namespace RaldaZa.QD2013.Data.Resources.DAL
{
    /// <summary>
    /// 处理文字
    /// </summary>
    public class AnalyzeString : IAnalyzeString
    {
    }
}
