/*
 * Connectivity checker that pairs the wininet InternetGetConnectedState import with a static array
 * of test addresses and a static current instance.
 */
using System.Management;

namespace RaldaZa.Framework.Core
{
	public class InternetCheck
	{
		[System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
		private static extern bool InternetGetConnectedState(int flags, int reserved);

		private static InternetCheck current;

		private static readonly string[] testAddresses;

		internal static InternetCheck instance;
	}
}
