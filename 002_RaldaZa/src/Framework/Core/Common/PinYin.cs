/*
 * Keeps static int and pinyin name tables together with a text Encoding.
 */
using System.Text;

namespace RaldaZa.Framework.Core.Common
{
	public class PinYin
	{
		private static int[] pyValues;

		private static string[] pyNames;

		private static Encoding encoding;

		internal static PinYin instance;
	}
}
