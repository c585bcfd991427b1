namespace RaldaZa.QD2013.Data.Entity
{
    using System;

    /// <summary>
    /// 人材机特征(RGJTZ) 实体类
    /// </summary>
    [Serializable]
    public class ListingProperties
    {
        /// 
        /// 人材机特征(RGJTZ) _RGJID
        /// 
        public string ListingID { get; set; }

        /// 
        /// 人材机特征(RGJTZ) _TZID
        /// 
        public string PropertiesID { get; set; }

        /// 
        /// 人材机特征(RGJTZ) 编号
        /// 
        public int? Idx { get; set; }

        /// 
        /// 人材机特征(RGJTZ) _备注
        /// 
        public string Notes { get; set; }
    }
}
