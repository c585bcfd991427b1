namespace RaldaZa.Framework.GcFindEngine
{
    /// <summary>
    /// The code, name and unit of a bill item, kept with the groups it was found in.
    /// </summary>
    public class QdGroup
    {
        public string bm { get; set; }

        public string mc { get; set; }

        public string dw { get; set; }

        public QdGroup()
        {
        }

        public QdGroup(ZjQd qd)
        {
            bm = qd.Bm;
            mc = qd.Mc;
            dw = qd.Dw;
        }
    }
}
