/*
 * Coarse JSON value kinds with Unknown as 0, plus Literal and Undefined, which are not standard
 * JSON types.
 */
namespace RaldaZa.Framework.Core.Serialization.Json
{
    public enum SimpleJsonType
    {
        Unknown = 0,
        Object = 1,
        Array = 2,
        String = 3,
        Integer = 4,
        Float = 5,
        Boolean = 6,
        Null = 7,
        Literal = 8,
        Undefined = 9,
    }
}
