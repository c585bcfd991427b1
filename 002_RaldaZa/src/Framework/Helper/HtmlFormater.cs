/*
 * Declares HtmlFormater as a public class with no members of its own.
 */
namespace RaldaZa.Framework.Helper
{
    public class HtmlFormater
    {
    }
}
