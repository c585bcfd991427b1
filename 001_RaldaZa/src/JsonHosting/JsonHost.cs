using RaldaZa.Framework.Core.Serialization.Json;

namespace JsonHosting
{
    /// <summary>
    /// Implementation of IJsonHost.
    /// </summary>
    internal class JsonHost : IJsonHost
    {
    }
}
