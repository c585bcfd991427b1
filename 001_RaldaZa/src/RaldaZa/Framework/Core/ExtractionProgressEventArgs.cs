/*
 * Progress data for extracting one file: its name, size, bytes extracted, percent and a continue
 * flag.
 */
namespace RaldaZa.Framework.Core
{
	public class ExtractionProgressEventArgs
	{
		public string FileName;

		public long FileSize;

		public long BytesExtracted;

		public double PercentComplete;

		public bool ContinueOperation;
	}
}
