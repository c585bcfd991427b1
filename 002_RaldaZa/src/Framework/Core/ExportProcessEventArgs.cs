/*
 * Extraction progress data with file name, file size, bytes extracted, percent complete and a
 * ContinueOperation flag, plus the handler delegate.
 */
namespace RaldaZa.Framework.Core
{
	public class ExtractionProgressEventArgs
	{
		public bool ContinueOperation;

		public string FileName;

		public long FileSize;

		public long BytesExtracted;

		public double PercentComplete;

		internal static ExtractionProgressEventArgs instance;
	}

	public delegate void ExtractionProgressHandler(object sender, ExtractionProgressEventArgs e);
}
