using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;

namespace QB.Core.DataModels
{
    /// <summary>
    /// Serialization also covers the XmItem base and the BidderResult and ZBDocument values, whose
    /// types must be serializable.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class BjUnable : Model.XmItem
    {
        public decimal Tbdj { get; set; }

        public decimal Tbhj { get; set; }

        public String FileName { get; set; }

        public String Path { get; set; }

        public String Tbr { get; set; }

        public Model.ElementType Calb { get; set; }

        public BidderResult BidderResult { get; set; }

        public Model.Document ZBDocument { get; set; }

        public string GCMC
        {
            get; set;
        }
    }
}
