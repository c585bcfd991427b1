/*
 * Handler signature for missing-volume events.
 */
namespace RaldaZa.Framework.Core
{
	public delegate void MissingVolumeHandler(object sender, MissingVolumeEventArgs e);
}
