namespace RaldaZa.Framework.Core
{
	/// <summary>
	/// One file inside a RAR archive, as the unrar wrapper hands it on with its NewFile event
	/// (NewFileEventArgs.fileInfo). Nothing in the program reads its details, so it carries none.
	/// </summary>
	public class RARFileInfo
	{
	}
}
