/*
 * Names the next volume to a handler; the operation proceeds by default, and a handler aborts it
 * by setting ContinueOperation to false.
 */
namespace ICSharpCode.SharpZipLib
{
    /// <summary>
    /// Event arguments for compression/decompression routines volume handling.
    /// </summary>
    public class NewVolumeEventArgs
    {
        /// <summary>
        /// Contains the name for the volume being requested.
        /// </summary>
        public string VolumeName;
        
        /// <summary>
        /// Initial value is true, set to false whole operation is aborted.
        /// </summary>
        public bool ContinueOperation;
        
        /// <summary>
        /// Creates a new NewVolumeEventArgs instance.
        /// </summary>
        /// <param name="volumeName">The name of the volume requested.</param>
        public NewVolumeEventArgs(string volumeName) {
            VolumeName = volumeName;
            // Defaults to true, the opposite of MissingVolumeEventArgs, so a handler that changes
            // nothing lets the operation continue.
            ContinueOperation = true;
        }
    }
}
