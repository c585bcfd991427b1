/*
 * Plain options: the UseCBigSign flag and a LibFile path string.
 */
using RaldaZa.Framework.Common.SystemLayer;

namespace RaldaZa.Framework.Core
{
	public class CxCalcViewOption
	{
		public bool UseCBigSign;

		public string LibFile;

		private static CxCalcViewOption instance;
	}
}
