/*
 * Holds a 64-bit lock state and a private static instance of itself.
 */
namespace RaldaZa.Framework.Core
{
	public class CLock
	{
		private long lockState;

		private static CLock instance;
	}
}
