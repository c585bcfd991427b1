using System.Xml.Linq;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Common
{
    /// <summary>
    /// XElement 扩展方法
    /// </summary>
    public abstract class XElementEx
    {
    }
}
