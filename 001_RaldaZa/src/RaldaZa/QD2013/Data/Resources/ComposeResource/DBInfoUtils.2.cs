using System.Xml.Serialization;
using RaldaZa.QD2013.Data.Common.Utils;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    /// <summary>
    /// 定额信息Utils类
    /// </summary>
    public abstract class DBInfoUtils
    {
    }
}
