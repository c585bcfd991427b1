/*
 * Plain data holder with only settable properties: target and source GcCatalog, a target FyTable,
 * two FyList values, a page string and a copyJE flag.
 */
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审
{
    public class ComparedFyItem
    {
        public GcCatalog TargetGc { get; set; }
        public GcCatalog SourceGc { get; set; }
        public FyTable TargetFyTable { get; set; }
        public FyList FyItemsTb { get; set; }
        public FyList FyItemsKzj { get; set; }
        public string pageStr { get; set; }
        public bool copyJE { get; set; }
    }
}
