/*
 * Enumerates three privilege choices, from invoker-level to required admin.
 */
namespace RaldaZa.Framework.Core.Base
{
	public enum ExecutePrivilege
	{
		AsInvokerOrAsManifest,
		RequireAdmin,
		RequireNonAdminIfPossible
	}
}
