/*
 * Save options: compression, header, encryption, name detail and new-file flags, a key string and
 * a free Tag object.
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

		private static QObjSaveOption instance;
	}
}
