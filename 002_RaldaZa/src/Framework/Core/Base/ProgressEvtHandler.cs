namespace RaldaZa.Framework.Core.Base
{
	/// <summary>
	/// Declares the handler signature for events that carry ProgressEventArgs.
	/// </summary>
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
