namespace RaldaZa.QD2013.Data.Common
{
    /// <summary>
    /// XElement帮助类
    /// </summary>
    public abstract class XElementEx
    {
    }
}
