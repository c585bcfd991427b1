using System.Windows.Forms;
using RaldaZa.Framework.Common.SystemLayer;
using Microsoft.Win32;

namespace RaldaZa.Framework.Core.Base
{
	public sealed partial class Settings : ISimpleCollection<string, string>
	{
		/// <summary>
		/// Machine-wide registry settings; writing there may require administrator rights.
		/// </summary>
		public static readonly Settings SystemWide;

		public static readonly Settings CurrentUser;

		internal static Settings instance;

		private RegistryKey rootKey;

		/// <summary>
		/// Reads a value of the settings key; null when it is not there.
		/// </summary>
		public string Get(string key)
		{
			return this.rootKey.GetValue(key) as string;
		}

		/// <summary>
		/// Writes a value of the settings key.
		/// </summary>
		public void Set(string key, string value)
		{
			this.rootKey.SetValue(key, value);
		}
	}
}
