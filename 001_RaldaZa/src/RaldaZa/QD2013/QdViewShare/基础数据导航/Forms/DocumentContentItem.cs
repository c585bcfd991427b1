namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// One entry of the document's content (a drawn ration line): its number, name, rate and additional text.
    /// </summary>
    public class DocumentContentItem
    {
        public string Bh { get; set; }

        public string Name { get; set; }

        public double Rate { get; set; }

        public string GetAdditionalString { get; set; }

        public double SupperValue { get; set; }

        public string HsColorStr { get; set; }

        public double Number { get; set; }
    }
}
