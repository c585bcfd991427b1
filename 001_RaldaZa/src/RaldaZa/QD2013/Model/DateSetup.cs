/*
 * Stores a project's choice of price date and the year and month for each possible source,
 * serialisable with the project.
 */
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 工程的价格日期设置：PriceType 1 取价格年月，2 取投标年月，3 取当前年月
    /// </summary>
    [System.Serializable]
    public class DateSetup
    {
        public int PriceType { get; set; }
        public int PriceYear { get; set; }
        public int PriceMonth { get; set; }
        public int BidYear { get; set; }
        public int BidMonth { get; set; }
        public int CurrentYear { get; set; }
        public int CurrentMonth { get; set; }
    }
}
