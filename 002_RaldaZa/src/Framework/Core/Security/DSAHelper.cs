/*
 * Declares DSAHelper as an abstract class with no members of its own.
 */
namespace RaldaZa.Framework.Core.Security
{
    public abstract class DSAHelper
    {
    }
}
