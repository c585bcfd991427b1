/*
 * Strategy contract: GetAnalyzeString maps an input string and a key to a string.
 */
namespace RaldaZa.QD2013.Data.Resources.DAL
{
    /// <summary>
    /// 处理一些特殊字符
    /// </summary>
    public interface IAnalyzeString
    {
        string GetAnalyzeString(string str, string key);
    }
}
