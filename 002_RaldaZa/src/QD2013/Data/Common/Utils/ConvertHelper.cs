namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// 数据转换帮助类
    /// </summary>
    public class ConvertHelper
    {
    }
}
