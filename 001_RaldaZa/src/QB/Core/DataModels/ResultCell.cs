namespace QB.Core.DataModels
{
    /// <summary>
    /// The cell of a bidder's file a result stands in; Location names its column (合价, 综合单价, ...).
    /// </summary>
    public class ResultCell
    {
        public string Location { get; set; }
    }
}
