/*
 * Handler signature for password-required events.
 */
namespace RaldaZa.Framework.Core
{
	public delegate void PasswordRequiredHandler(object sender, PasswordRequiredEventArgs e);
}
