/*
 * Declares BinaryComposite, a binary handler subclass with no members of its own.
 */
namespace RaldaZa.Framework.Core.Serialization.Binary
{
    public class BinaryComposite : BinaryHandlerBase
    {
    }
}
