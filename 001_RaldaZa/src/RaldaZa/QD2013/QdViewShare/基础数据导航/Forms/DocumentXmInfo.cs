namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// What the document's project is (its region edition).
    /// </summary>
    public class DocumentXmInfo
    {
        public bool IsHenan6 { get; set; }

        public string Bh { get; set; }

        public string Name { get; set; }

        public string YBH { get; set; }
    }
}
