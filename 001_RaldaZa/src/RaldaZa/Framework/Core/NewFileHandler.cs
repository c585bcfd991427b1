/*
 * Handler signature for new-file events.
 */
namespace RaldaZa.Framework.Core
{
	public delegate void NewFileHandler(object sender, NewFileEventArgs e);
}
