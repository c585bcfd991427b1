/*
 * Handler signature for new-volume events.
 */
namespace RaldaZa.Framework.Core
{
	public delegate void NewVolumeHandler(object sender, NewVolumeEventArgs e);
}
