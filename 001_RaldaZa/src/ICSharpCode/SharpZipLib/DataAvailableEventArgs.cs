/*
 * Carries one chunk of decompressed bytes to an event handler, which can clear ContinueOperation
 * to stop the operation.
 */
namespace ICSharpCode.SharpZipLib
{
    /// <summary>
    /// Event arguments for a data available event.
    /// </summary>
    public class DataAvailableEventArgs
    {
        /// <summary>
        /// Holds the decompressed data received.
        /// </summary>
        public readonly byte[] Data;
        
        /// <summary>
        /// Set to false to abort this operation.
        /// </summary>
        public bool ContinueOperation;

        /// <summary>
        /// Creates a new DataAvailableEventArgs instance.
        /// </summary>
        /// <param name="data">The decompressed bytes.</param>
        public DataAvailableEventArgs(byte[] data) {
            // Only Data is set here, so ContinueOperation starts at the bool default, false,
            // unlike NewVolumeEventArgs.
            Data = data;
        }
    }
}
