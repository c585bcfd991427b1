/*
 * Sealed class holding a static TripleDESService field.
 */
namespace RaldaZa.Framework.Core
{
	public sealed class TripleDESUtil
	{
		private static TripleDESService service;

		internal static TripleDESUtil instance;
	}
}
