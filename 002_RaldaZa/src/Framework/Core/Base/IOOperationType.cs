/*
 * Tells read operations from write operations; Read is zero and Write is one.
 */
namespace RaldaZa.Framework.Core.Base
{
	public enum IOOperationType
	{
		Read,
		Write
	}
}
