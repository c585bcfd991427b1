/*
 * Event data carrying one RARFileInfo.
 */
namespace RaldaZa.Framework.Core
{
	public class NewFileEventArgs
	{
		public RARFileInfo fileInfo;
	}
}
