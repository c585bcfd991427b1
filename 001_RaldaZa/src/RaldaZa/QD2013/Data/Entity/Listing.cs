namespace RaldaZa.QD2013.Data.Entity
{
    using System;

    /// <summary>
    ///  人材机表(RGJ)实体类
    /// </summary>
    [Serializable]
    public class Listing
    {
        /// 
        ///  人材机表(RGJ)_ID
        /// 
        public int ID { get; set; }

        /// 
        ///  人材机表(RGJ)编号
        /// 
        public int? Idx { get; set; }

        /// 
        ///  人材机表(RGJ)_BH
        /// 
        public string BH { get; set; }

        /// 
        ///  人材机表(RGJ)_MC
        /// 
        public string MC { get; set; }

        /// 
        ///  人材机表(RGJ)_DW
        /// 
        public string DW { get; set; }

        /// 
        ///  人材机表(RGJ)_JSGZ
        /// 
        public string JSGZ { get; set; }

        /// 
        ///  人材机表(RGJ)_PYM
        /// 
        public string PYM { get; set; }

        /// 
        ///  人材机表(RGJ)_ZYFL
        /// 
        public string CatalogID { get; set; }

        /// 
        ///  人材机表(RGJ)_ZYID
        /// 
        public int? ZYID { get; set; }

        /// 
        ///  人材机表(RGJ)_地区
        /// 
        public string DQ { get; set; }

        /// 
        ///  人材机表(RGJ)_备注
        /// 
        public string Notes { get; set; }

       
    }

}
