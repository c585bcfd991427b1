/*
 * Passes the name of a volume that could not be found to a handler, which sets ContinueOperation
 * to true once that volume has been loaded.
 */
namespace ICSharpCode.SharpZipLib
{
    /// <summary>
    /// Event arguments for decompression routines that encounter a missing volume.
    /// </summary>
    public class MissingVolumeEventArgs
    {
        /// <summary>
        /// Contains the name for the volume being requested.
        /// </summary>
        public string VolumeName;
        
        /// <summary>
        /// Initial value is false, set to true if next 
        /// volume is loaded correctly.
        /// </summary>
        public bool ContinueOperation;
        
        /// <summary>
        /// Creates a new MissingVolumeEventArgs instance.
        /// </summary>
        public MissingVolumeEventArgs(string volumeName) {
            this.VolumeName = volumeName;
            // Explicitly false, matching the bool default, so it stays false unless a handler
            // changes it.
            this.ContinueOperation = false;
        }
    }
}
