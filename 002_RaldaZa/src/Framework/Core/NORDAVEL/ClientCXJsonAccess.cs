using System.Security;
using RaldaZa.Framework.Services;

namespace RaldaZa.Framework.Core.NORDAVEL
{
	public class ClientCXJsonAccess
	{
		internal static ClientCXJsonAccess instance;
	}
}
