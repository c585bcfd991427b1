namespace RaldaZa.QD2013
{
    /// <summary>
    /// The state of the data provider's current project file: who protects it when it is opened
    /// read-only.
    /// </summary>
    public class DataProviderStatus
    {
        /// <summary>
        /// The user holding the file's protection; empty when nobody does.
        /// </summary>
        public string FileProtecteUserInfo { get; set; }
    }
}
