namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Forms
{
    /// <summary>
    /// Holds a name and a code pair for one catalog entry.
    /// </summary>
    public class ListtingCatalog
    {
        private string name;
        private string code;
    }
}
