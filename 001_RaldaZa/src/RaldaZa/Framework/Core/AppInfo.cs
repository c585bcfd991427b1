/*
 * Exposes a user data path derived from the app data path, and a beta expiry check built on static
 * helpers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
	public abstract partial class AppInfo
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static bool designMode;

		private static readonly bool isBeta;

		public const int BetaExpireTimeDays = 60;

		private static string appDataPath;

		public static string UserDataPath
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				// Every "\Roaming" is removed, so ...\AppData\Roaming\App becomes ...\AppData\App
				// before "UserData" is appended. The match is case-sensitive.
				return Path.Combine(AppInfo.GetAppDataPath().Replace("\\Roaming", ""), "UserData");
			}
		}

		public static bool IsExpired
		{
			[MethodImpl(MethodImplOptions.NoInlining   )]
			get
			{
				// Short-circuits: expiry info is fetched only for beta builds, so a non-beta build
				// is never expired.
				return AppInfo.IsBetaVersion() && AppInfo.GetExpiryInfo().Expired;
			}
		}
	}
}
