/*
 * Event data naming a missing volume, with a ContinueOperation flag that handlers set, plus its
 * delegate.
 */
namespace RaldaZa.Framework.Core
{
	public class MissingVolumeEventArgs
	{
		public bool ContinueOperation;

		public string VolumeName;

		internal static MissingVolumeEventArgs instance;
	}

	public delegate void MissingVolumeHandler(object sender, MissingVolumeEventArgs e);
}
