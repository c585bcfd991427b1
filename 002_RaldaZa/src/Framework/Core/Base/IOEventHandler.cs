/*
 * Declares the handler signature for events that carry IOEventArgs.
 */
namespace RaldaZa.Framework.Core.Base
{
	public delegate void IOEventHandler(object sender, IOEventArgs e);
}
