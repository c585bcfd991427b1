namespace QB.Core.Controllers
{
    /// <summary>
    /// 不均匀系数法's step: the chosen datum price and whether to count statistically.
    /// </summary>
    public class CompareBjUtyMessage
    {
        public decimal InitSelectedPrice { get; set; }

        public bool Statistical { get; set; }
    }
}
