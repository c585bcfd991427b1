namespace RaldaZa.QD2013.Data.Entity
{
    using System;

    ///目录表(ZYFL)实体类
    [Serializable]
    public class Catalog
    {
        /// 
        /// 目录表(ZYFL)_Idx
        /// 
        public int ID { get; set; }

        /// 
        /// 目录表(ZYFL)编号
        /// 
        public int? Idx { get; set; }

        /// 
        /// 目录表(ZYFL)_Name
        /// 
        public string Name { get; set; }

        /// 
        /// 目录表(ZYFL)_Code
        /// 
        public string Code { get; set; }

        /// 
        /// 目录表(ZYFL)_ParentID
        /// 
        public int? ParentID { get; set; }

        /// 
        /// 目录表(ZYFL)_Notes
        /// 
        public string Notes { get; set; }


    }
}
