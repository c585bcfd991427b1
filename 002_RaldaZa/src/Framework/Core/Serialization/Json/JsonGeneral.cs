/*
 * Declares JsonGeneral, a JSON handler subclass with no members of its own.
 */
namespace RaldaZa.Framework.Core.Serialization.Json
{
    public class JsonGeneral : JsonHandlerBase
    {
    }
}
