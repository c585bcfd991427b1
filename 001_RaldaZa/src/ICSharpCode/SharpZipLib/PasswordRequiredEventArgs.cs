namespace ICSharpCode.SharpZipLib
{
    /// <summary>
    /// Event arguments for password requirement events.
    /// </summary>
    public class PasswordRequiredEventArgs
    {
        /// <summary>
        /// Holds the password supplied by the event handler.
        /// </summary>
        public string Password;

        /// <summary>
        /// Initial value is false, to continue decompression 
        /// set to true in the event handler
        /// </summary>
        public bool ContinueOperation;
    }
}
