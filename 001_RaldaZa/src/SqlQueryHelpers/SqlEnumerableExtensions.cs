/*
 * Declares an internal static class with no members, visible only within its own assembly.
 */
namespace SqlQueryHelpers
{
	internal static class SqlEnumerableExtensions
	{
	}
}
