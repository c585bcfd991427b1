/*
 * Carries one report row: a name, whether the audited amount exceeds the sent one, and the size of
 * that difference stored as text.
 */
namespace RaldaZa.QD2013.编制说明
{
    /// <summary>
    /// 报表输出的格式
    /// </summary>
    public class GcCatalogInfo
    {
        public string Mc
        {
            get;
            set;
        }
        /// <summary>
        /// 增加/减少
        /// </summary>
        public bool IsIncrease
        {
            get;
            set;
        }

        public string IncreaseOrDecreaseJe
        {
            get;
            set;
        }
    }
}
