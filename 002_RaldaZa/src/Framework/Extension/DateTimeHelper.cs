/*
 * Declares DateTimeHelper as a public class with no members of its own.
 */
namespace RaldaZa.Framework.Extension
{
    public class DateTimeHelper
    {
    }
}
