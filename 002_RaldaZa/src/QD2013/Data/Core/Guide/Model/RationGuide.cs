namespace RaldaZa.QD2013.Data.Core.Guide.Model
{
    public class RationGuide
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 清单ID
        /// </summary>
        public int? ListingID { get; set; }

        /// <summary>
        /// 清单内容ID
        /// </summary>
        public int? WorkID { get; set; }

        /// <summary>
        /// 指问务引
        /// </summary>
        public string ZY { get; set; }
    }
}
