/*
 * Abstract class holding static data path and config path strings.
 */
namespace RaldaZa.Framework.Core
{
	public abstract class CommonSetting
	{
		private static string dataPath;

		private static string configPath;

		internal static CommonSetting instance;
	}
}
