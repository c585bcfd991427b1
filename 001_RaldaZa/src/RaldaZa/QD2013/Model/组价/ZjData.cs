/*
 * Pairs an _id string with a QdxModel and two boolean flags.
 */
namespace RaldaZa.QD2013.Model.组价
{
    public class ZjData
    {
        public string _id { get; set; }
        public QdxModel Qdx { get; set; }
        public bool IsSl { get; set; }
        public bool IsHs { get; set; }
    }
}
