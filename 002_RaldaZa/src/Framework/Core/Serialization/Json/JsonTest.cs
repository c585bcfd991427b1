/*
 * Declares JsonTest as an abstract class with no base type or members.
 */
namespace RaldaZa.Framework.Core.Serialization.Json
{
    public abstract class JsonTest
    {
    }
}
