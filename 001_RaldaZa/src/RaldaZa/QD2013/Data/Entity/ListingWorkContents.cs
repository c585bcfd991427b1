namespace RaldaZa.QD2013.Data.Entity
{
    using System;

    /// <summary>
    ///  人材机工作内容(RGJGZNR)实体类
    /// </summary>
    [Serializable]
    public class ListingWorkContents
    {
        /// 
        ///  人材机工作内容(RGJGZNR)_RGJID
        /// 
        public string ListingID { get; set; }

        /// 
        ///  人材机工作内容(RGJGZNR)_GZID
        /// 
        public string WorkContentsID { get; set; }

        /// 
        ///  人材机工作内容(RGJGZNR)编号
        /// 
        public int? Idx { get; set; }

        /// 
        ///  人材机工作内容(RGJGZNR)_备注
        /// 
        public string Notes { get; set; }

    }
}
