/*
 * One material line of a ration: code, name, specification, unit and category. Each is a string
 * kept in its own field, with no checks or conversion.
 */
namespace RaldaZa.QdParametric
{
    public class RationContent
    {
        string matBH;
        string clmc;
        string clgg;
        string ccldw;
        string cllb;

        public string MatBH { get => this.matBH; set => this.matBH = value; }
        public string ClMc { get => this.clmc; set => this.clmc = value; }
        public string ClGg { get => this.clgg; set => this.clgg = value; }
        public string ClDw { get => this.ccldw; set => this.ccldw = value; }
        public string ClLb { get => this.cllb; set => this.cllb = value; }
    }
}
