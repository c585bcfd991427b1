namespace RaldaZa.QD2013
{
    /// <summary>
    /// The names of the pages (areas) a document workspace shows for each kind of document
    /// (AppWorkspace.SetBzzjState, IDocumentWorkspace.ShowArea).
    /// </summary>
    public class Sheets1
    {
        public static readonly Sheets1 Instance = new Sheets1();

        /// <summary>申请表</summary>
        public string ShengQingBiao { get { return "ShengQingBiao"; } }

        public string ShengQingBiao1 { get { return "ShengQingBiao1"; } }

        public string ShengQingBiao2 { get { return "ShengQingBiao2"; } }

        /// <summary>市政分析表 (Szfxs)</summary>
        public string SZFXSSZBB { get { return "SZFXSSZBB"; } }

        /// <summary>输水外线分析表</summary>
        public string SZWXFXSSZBB { get { return "SZWXFXSSZBB"; } }

        /// <summary>投标报价费用方式表 (Lbj)</summary>
        public string TbbjFyfsSheet { get { return "TbbjFyfsSheet"; } }
    }
}
