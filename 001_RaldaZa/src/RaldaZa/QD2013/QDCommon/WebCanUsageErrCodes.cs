namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Result of a price-library lookup (XXJMaterial.DwRetMsg).
    /// </summary>
    public enum WebCanUsageErrCodes
    {
        OK = 0,
        NotFound = 1,
    }
}
