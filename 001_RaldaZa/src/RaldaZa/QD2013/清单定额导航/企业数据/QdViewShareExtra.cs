namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// Texts of the 企业数据 pane.
    /// </summary>
    public static class QdViewShareExtra
    {
        /// <summary>
        /// The caption of an entry: the entry (ration code) itself.
        /// </summary>
        public static string GetXYBHFormDataCaption(string entry, string ybh)
        {
            return entry;
        }
    }
}
