/*
 * Handler signature for extraction progress events.
 */
namespace RaldaZa.Framework.Core
{
	public delegate void ExtractionProgressHandler(object sender, ExtractionProgressEventArgs e);
}
