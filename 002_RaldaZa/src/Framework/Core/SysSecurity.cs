/*
 * Abstract class with a static isChecked flag and an internal static instance.
 */
namespace RaldaZa.Framework.Core
{
	public abstract class SysSecurity
	{
		private static bool isChecked;

		internal static SysSecurity instance;
	}
}
