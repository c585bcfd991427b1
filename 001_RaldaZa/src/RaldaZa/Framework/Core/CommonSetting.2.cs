using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// Keeps a configuration path and name in static fields shared process-wide.
	/// </summary>
	public abstract class CommonSetting
	{
		private static string configPath;

		private static string configName;
	}
}
