/*
 * Abstract shell helper that declares a delegate for starting an exe under a parent window and
 * returning its process handle, plus a table of virtual folder pairs.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
	public abstract class Shell
	{
		private delegate int ExecDelegate(IWin32Window parent, string exePath, string args, out IntPtr hProcess);

		private static readonly RaldaZa.Framework.Core.Base.Pair<RaldaZa.Framework.Common.SystemLayer.VirtualFolderName, int>[] virtualFolders;

		internal static Shell instance;
	}
}
