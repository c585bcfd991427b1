/*
 * Declares CnMath as an abstract class with no members of its own.
 */
namespace RaldaZa.Framework.Extension
{
    public abstract class CnMath
    {
    }
}
