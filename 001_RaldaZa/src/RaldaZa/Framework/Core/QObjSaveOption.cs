/*
 * Save options: flags for compression, header, encryption, name detail and new file, plus a key
 * and a free tag object.
 */
namespace RaldaZa.Framework.Core
{
	public class QObjSaveOption
	{
		public bool Compress;

		public bool HeadInfo;

		public bool Cryption;

		public bool AddNameDetail;

		public bool IsNewFile;

		public string Key;

		public object Tag;
	}
}
