/*
 * Two item kinds: file is zero and stream is one.
 */
namespace RaldaZa.Framework.Core
{
	public enum QPackItemType
	{
		file,
		stream
	}
}
