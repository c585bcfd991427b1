using System.Collections.Generic;
using System.Xml.Serialization;
 namespace RaldaZa.QD2013.QDCommon.Interface
{
    /// <summary>
    /// 定额数据接口
    /// </summary>
    public interface IRationData
    {
        /// <summary>
        /// 定额GUID
        /// </summary>
        string ID { get; set; }
        /// <summary>
        /// 定额编号
        /// </summary>
        string BH { get; set; }
        /// <summary>
        /// 定额名称
        /// </summary>
        string MC { get; set; }
        /// <summary>
        /// 定额单位
        /// </summary>
        string DW { get; set; }
        /// <summary>
        /// 定额单价
        /// </summary>
        double DJ { get; set; }
        /// <summary>
        /// 定额类别
        /// </summary>
        string LB { get; set; }
        /// <summary>
        /// 工作内容
        /// </summary>
        string GZNR { get; set; }
        /// <summary>
        /// 定额小单位
        /// </summary>
        int DWXS { get; set; }
        /// <summary>
        /// 所属专业
        /// </summary>
        string SpecialtyName { get; set; }
        /// <summary>
        /// 章节Id
        /// </summary>
        int CatalogId { get; set; }
        /// <summary>
        /// 组成含量
        /// </summary>
        List<IMaterialData> Materials { get; }


    }
}
