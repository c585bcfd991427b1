namespace QB.Core.DataModels
{
    /// <summary>
    /// One compared value of a row: where it stands (CellLoc: the item's code, or 不均匀系数 for
    /// the row's coefficient), its value and the result it came from.
    /// </summary>
    public class ValueColumnDataModel
    {
        public ValueColumnDataModel()
        {
        }

        public ValueColumnDataModel(CompareResult result)
        {
            Result = result;
        }

        public string CellLoc { get; set; }

        public decimal Value { get; set; }

        public CompareResult Result { get; set; }
    }
}
