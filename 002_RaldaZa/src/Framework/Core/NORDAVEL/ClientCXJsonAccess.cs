/*
 * Class whose only member is an internal static instance of itself.
 */
using System.Security;

namespace RaldaZa.Framework.Core.NORDAVEL
{
	public class ClientCXJsonAccess
	{
		internal static ClientCXJsonAccess instance;
	}
}
