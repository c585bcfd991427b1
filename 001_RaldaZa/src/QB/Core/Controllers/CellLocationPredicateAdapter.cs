namespace QB.Core.Controllers
{
    /// <summary>
    /// Asks the cell location service about a result's place.
    /// </summary>
    public class CellLocationPredicateAdapter
    {
        public StructCellLocationService StructCellLocationService { get; set; }

        public bool IsValueColumn(string location)
        {
            return StructCellLocationService != null && StructCellLocationService.IsValueColumn(location);
        }
    }
}
