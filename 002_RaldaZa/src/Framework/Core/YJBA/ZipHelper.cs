/*
 * Declares ZipHelper as a public class with no members of its own.
 */
namespace RaldaZa.Framework.Core.YJBA
{
    public class ZipHelper
    {
    }
}
