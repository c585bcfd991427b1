/*
 * One ration record pairing a numeric Id with its ration number RaId; IsSingleListRationData
 * reports 1 for a non-empty RaId and 0 for null or "".
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 一条定额的记录：序号与定额编号
    /// </summary>
    public class SingleListRationRecordData
    {
        public int Id { get; set; }

        public string RaId { get; set; }

        /// <summary>
        /// 有定额编号时为 1，否则为 0
        /// </summary>
        public int IsSingleListRationData()
        {
            return string.IsNullOrEmpty(this.RaId) ? 0 : 1;
        }
    }
}
