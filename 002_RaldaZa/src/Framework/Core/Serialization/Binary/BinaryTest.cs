/*
 * Declares BinaryTest as an abstract class with no base type or members.
 */
namespace RaldaZa.Framework.Core.Serialization.Binary
{
    public abstract class BinaryTest
    {
    }
}
