/*
 * Handler signature for events carrying DataAvailableEventArgs.
 */
namespace RaldaZa.Framework.Core
{
	public delegate void DataAvailableHandler(object sender, DataAvailableEventArgs e);
}
