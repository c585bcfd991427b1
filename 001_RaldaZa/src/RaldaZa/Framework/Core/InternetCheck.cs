/*
 * Holds one shared instance, a static list of test hosts and an import of the wininet
 * connection-state check.
 */
using System.Runtime.InteropServices;

namespace RaldaZa.Framework.Core
{
	public class InternetCheck
	{
		[DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
		private static extern bool InternetGetConnectedState(int flags, int reserved);

		private static InternetCheck instance;

		private static readonly string[] testHosts;
	}
}
