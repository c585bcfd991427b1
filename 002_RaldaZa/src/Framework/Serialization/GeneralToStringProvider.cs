/*
 * Declares GeneralToStringProvider as a public class with no members of its own.
 */
namespace RaldaZa.Framework.Serialization
{
    public class GeneralToStringProvider
    {
    }
}
