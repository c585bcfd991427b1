/*
 * Declares a class implementing IColorToolSetManager with no members of its own.
 */
namespace RaldaZa.Framework
{
    public class UCColorToolSetManager : IColorToolSetManager
    {
    }
}
