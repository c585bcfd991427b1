/*
 * Event data naming a volume, plus a continue flag.
 */
namespace RaldaZa.Framework.Core
{
	public class NewVolumeEventArgs
	{
		public string VolumeName;

		public bool ContinueOperation;
	}
}
