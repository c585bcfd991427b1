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
    }
}
