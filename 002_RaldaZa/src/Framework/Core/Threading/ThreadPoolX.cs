/*
 * Declares ThreadPoolX as an abstract class with no members of its own.
 */
namespace RaldaZa.Framework.Core.Threading
{
    public abstract class ThreadPoolX
    {
    }
}
