/*
 * Holds proxy settings as four private fields: an on/off flag plus untyped address, credentials
 * and bypass list.
 */
using System.Runtime.CompilerServices;
using RaldaZa.Framework.Extension;
namespace RaldaZa.Framework.Common.SystemLayer
{
	public abstract class Network
	{
		internal class ProxySettings
		{
			private bool enabled;

			private object address;

			private object credentials;

			private object bypassList;
		}
	}
}
