using RaldaZa.Framework.Core.Helper;
using RaldaZa.Framework.Core.Letters;

namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// 一些数据转换
    /// </summary>
    public abstract class ConvertHelper
    {
    }
}
