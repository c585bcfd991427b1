namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// DJ is numeric but SL is text, so any total needs SL parsed first; none is computed here.
    /// </summary>
    public class ZjXmItem
    {
        string bh;
        string mc;
        string dw;
        double dj;
        string sl;
        string gznr;

        public string BH { get => bh; set => bh = value; }
        public string MC { get => mc; set => mc = value; }
        public string DW { get => dw; set => dw = value; }
        public double DJ { get => dj; set => dj = value; }
        public string SL { get => sl; set => sl = value; }
        public string GZNR { get => gznr; set => gznr = value; }
        public ZjXmItem()
        {

        }

        /// <summary>
        /// The item's pricing mode (组价方式) as the service names it.
        /// </summary>
        public string Mf { get; set; }

        /// <summary>
        /// The item's quantity as a number: SL read as a number, 0 when it reads as none.
        /// </summary>
        public double GetPe()
        {
            double pe;
            return double.TryParse(SL, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out pe) ? pe : 0;
        }
    }
}
