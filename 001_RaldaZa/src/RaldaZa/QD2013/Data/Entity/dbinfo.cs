namespace RaldaZa.QD2013.Data.Entity
{
    using System;
    /// <summary>
    ///  资料库配置(dbinfo)实体类
    /// </summary>
    [Serializable]
    public class dbinfo
    {
        /// 
        ///  资料库配置(dbinfo)_ID
        /// 
        public int ID { get; set; }

        /// 
        ///  资料库配置(dbinfo)_bh
        /// 
        public string bh { get; set; }

        /// 
        ///  资料库配置(dbinfo)_DataName
        /// 
        public string DataName { get; set; }

        /// 
        ///  资料库配置(dbinfo)_ProjectName
        /// 
        public string ProjectName { get; set; }

        /// 
        ///  资料库配置(dbinfo)_Specialty
        /// 
        public string Specialty { get; set; }

        /// 
        ///  资料库配置(dbinfo)_TypeName
        /// 
        public string TypeName { get; set; }

        /// 
        ///  资料库配置(dbinfo)_ValuModel
        /// 
        public string ValuModel { get; set; }

        /// 
        ///  资料库配置(dbinfo)_Ver
        /// 
        public string Ver { get; set; }

        /// 
        ///  资料库配置(dbinfo)_ReleDate
        /// 
        public DateTime? ReleDate { get; set; }

        /// 
        ///  资料库配置(dbinfo)_State
        /// 
        public int? State { get; set; }

        /// 
        ///  资料库配置(dbinfo)_IsUserAdded
        /// 
        public int? IsUserAdded { get; set; }

        /// 
        ///  资料库文件路径
        /// 
        public string Path { get; set; }

        /// 
        ///  资料库排序
        /// 
        public int? TypeSort { get; set; }

        /// 
        ///  资料库子排序
        /// 
        public int? DataSort { get; set; }
       
        /// 
        ///  人材机子库名
        /// 
        public string ListingDB { get; set; }
        /// 
        ///  消耗指标子库名
        /// 
        public string RationDB { get; set; }
        /// 
        ///  单价表子库名
        /// 
        public string MaterialDB { get; set; }
        /// 
        ///  资源类型
        /// 
        public int? ResourceType { get; set; }

    }

}
