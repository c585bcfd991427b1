/*
 * Event data with a password field a handler can fill, plus a continue flag.
 */
namespace RaldaZa.Framework.Core
{
	public class PasswordRequiredEventArgs
	{
		public string Password;

		public bool ContinueOperation;
	}
}
