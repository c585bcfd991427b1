namespace RaldaZa.Framework.Core.Http.Serialization
{
    /// <summary>
    /// Turns a request body into text; implemented by Serializers.XmlSerializer.
    /// </summary>
    public interface ISerializer
    {
    }

    /// <summary>
    /// Turns a response body into an object; implemented by Deserializers.DotNetXmlDeserializer.
    /// </summary>
    public interface IDeserializer
    {
    }

    /// <summary>
    /// A serializer or deserializer that works below a root element of the document.
    /// </summary>
    public interface IWithRootElement
    {
    }
}
