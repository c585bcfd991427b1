/*
 * Holds a lock state as a 64-bit value.
 */
namespace RaldaZa.Framework.Core
{
	public class CLock
	{
		private long lockState;
	}
}
