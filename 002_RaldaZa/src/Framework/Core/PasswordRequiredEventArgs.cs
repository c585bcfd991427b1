/*
 * Event data in which a handler supplies a Password and sets ContinueOperation, plus the matching
 * delegate.
 */
namespace RaldaZa.Framework.Core
{
	public class PasswordRequiredEventArgs
	{
		public bool ContinueOperation;

		public string Password;

		private static PasswordRequiredEventArgs instance;
	}

	public delegate void PasswordRequiredHandler(object sender, PasswordRequiredEventArgs e);
}
