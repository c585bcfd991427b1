/*
 * Static helper built around one readonly Regex field.
 */
using System.Text.RegularExpressions;

namespace RaldaZa.Framework.Core
{
	public static class RegUtils
	{
		private static readonly Regex regex;
	}
}
