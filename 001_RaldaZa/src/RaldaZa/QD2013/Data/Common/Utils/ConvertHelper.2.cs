namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 清单转定额帮助类
    /// </summary>
    public class ConvertHelper
    {
    }
}
