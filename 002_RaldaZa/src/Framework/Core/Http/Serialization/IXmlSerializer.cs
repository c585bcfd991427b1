namespace RaldaZa.Framework.Core.Http.Serialization.Xml
{
    /// <summary>
    /// An ISerializer that writes XML.
    /// </summary>
    public interface IXmlSerializer : ISerializer
    {
    }

    /// <summary>
    /// An IDeserializer that reads XML.
    /// </summary>
    public interface IXmlDeserializer : IDeserializer
    {
    }
}
