using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// xml序列化
    /// </summary>
    public class XmlSerialize
    {
    }
}
