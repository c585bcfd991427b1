using System.Xml.Serialization;

namespace RaldaZa.QD2013.Data.Common.Utils
{
    /// <summary>
    /// Xml序列化对象
    /// </summary>
    public class XmlSerialize
    {
    }
}
