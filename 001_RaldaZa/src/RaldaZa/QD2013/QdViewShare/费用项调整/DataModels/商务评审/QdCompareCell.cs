namespace RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审
{
    /// <summary>
    /// One side's cell of a bill comparison row: active when that side holds the item.
    /// </summary>
    public class QdCompareCell
    {
        public bool CheckActive { get; set; }
    }
}
