namespace QB.Model
{
    /// <summary>
    /// The stored row a material (ClItem) is made from; a new row holds nothing yet.
    /// </summary>
    public class ClItemRow
    {
    }
}
