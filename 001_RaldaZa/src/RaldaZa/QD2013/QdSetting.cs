namespace RaldaZa.QD2013
{
    /// <summary>
    /// The bill settings the windows read.
    /// </summary>
    public class QdSetting
    {
        /// <summary>
        /// Decimals a typed quantity is rounded to (工程量 舍入).
        /// </summary>
        public int GclSr { get; set; } = 3;
    }
}
