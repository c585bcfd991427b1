/*
 * Base item whose fields are all strings and are null until set. XhlModel builds on it, and SL is
 * kept as text, so any numeric use has to parse it first.
 */
namespace RaldaZa.QD2013.Model.组价
{
    public class XmItemModel
    {
        public string _id { get => id; set => id = value; }
        public string BH { get => bh; set => bh = value; }
        public string MC { get => mc; set => mc = value; }
        public string DW { get => dw; set => dw = value; }
        public string SL { get => sl; set => sl = value; }
        public string GZNR { get => gznr; set => gznr = value; }
        public string Tag { get => tag; set => tag = value; }
        string id;
        string bh;
        string mc;
        string dw;
        string sl;
        string gznr;
        string tag;
        public XmItemModel()
        {

        }
    }
}
