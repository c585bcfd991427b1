/*
 * A one-method contract that derives a string from str and key.
 */
namespace RaldaZa.QD2013.Data.Resources.DAL
{
    public interface IAnalyzeString
    {
        string GetAnalyzeString(string str, string key);
    }
}
