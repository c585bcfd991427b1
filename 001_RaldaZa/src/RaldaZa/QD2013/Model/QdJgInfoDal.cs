namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Constants of the price information data written with a project.
    /// </summary>
    public static class QdJgInfoDal
    {
        /// <summary>
        /// The line end (CR LF) that opens the attached data of a project package.
        /// </summary>
        public static readonly byte[] CRLF_BYTE_101 = { 13, 10 };
    }
}
