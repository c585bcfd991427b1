/*
 * Event data naming a volume, plus a continue flag.
 */
namespace RaldaZa.Framework.Core
{
	public class MissingVolumeEventArgs
	{
		public string VolumeName;

		public bool ContinueOperation;
	}
}
