/*
 * Two kinds of pack item: a file or a stream.
 */
namespace RaldaZa.Framework.Core
{
	public enum QPackItemType
	{
		@file,

		stream
	}
}
