using System;

namespace RaldaZa.QD2013.Data.Core.Listing.Model
{
    /// <summary>
    /// 属性表实体：清单的项目特征（工程量名称、特征内容）
    /// </summary>
    [Serializable]
    public class Properties
    {
        public int ID { get; set; }
        public string ListingID { get; set; }
        public int Idx { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public string XH { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int PX { get; set; }
        /// <summary>
        /// 工程量名称
        /// </summary>
        public string GCLMC { get; set; }
        /// <summary>
        /// 特征内容
        /// </summary>
        public string TZNR { get; set; }
    }
}
