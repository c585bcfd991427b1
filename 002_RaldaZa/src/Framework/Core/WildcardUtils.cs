/*
 * Class with a static Regex and a private static instance.
 */
using System.Text.RegularExpressions;

namespace RaldaZa.Framework.Core
{
	public class WildcardUtils
	{
		private static Regex regex;

		private static WildcardUtils instance;
	}
}
