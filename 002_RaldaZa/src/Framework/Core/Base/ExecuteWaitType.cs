/*
 * Three wait modes, ReturnImmediately, WaitForExit and RelaunchPdnOnExit, numbered zero to two.
 */
namespace RaldaZa.Framework.Core.Base
{
	public enum ExecuteWaitType
	{
		ReturnImmediately,
		WaitForExit,
		RelaunchPdnOnExit
	}
}
