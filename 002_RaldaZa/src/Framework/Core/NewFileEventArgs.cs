/*
 * Event data carrying a RARFileInfo for a new file, plus its handler delegate.
 */
namespace RaldaZa.Framework.Core
{
	public class NewFileEventArgs
	{
		public RARFileInfo fileInfo;

		internal static NewFileEventArgs instance;
	}

	public delegate void NewFileHandler(object sender, NewFileEventArgs e);
}
