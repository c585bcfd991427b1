namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// State shared by the reads of project data.
    /// </summary>
    public static class HelperDataIO
    {
        /// <summary>
        /// Set while a project file of the old XML format is converted (DocumentUtils.OpenByJjFile),
        /// so that the reads made meanwhile know it; false otherwise.
        /// </summary>
        public static bool singXmlReaderTag;
    }
}
