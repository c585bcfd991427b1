/*
 * Event data with a volume name and a ContinueOperation flag, plus its handler delegate.
 */
namespace RaldaZa.Framework.Core
{
	public class NewVolumeEventArgs
	{
		public bool ContinueOperation;

		public string VolumeName;

		private static NewVolumeEventArgs instance;
	}

	public delegate void NewVolumeHandler(object sender, NewVolumeEventArgs e);
}
