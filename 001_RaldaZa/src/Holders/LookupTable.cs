/*
 * An internal class LookupTable with no fields or methods.
 */
namespace Holders
{
    internal class LookupTable
    {
    }
}
