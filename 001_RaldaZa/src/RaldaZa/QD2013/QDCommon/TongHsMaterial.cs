using System;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 图号材料表
    /// </summary>
    public class TongHsMaterial:RaldaZa.QD2013.Model.IXxClInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string BH { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string MC { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string GG { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string DW { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public string LB { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public double DJ { get; set; }
        /// <summary>
        /// 材料信息编号，每个材料都有的唯一编号
        /// </summary>
        public string CLINFOBH { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public string LY { get; }

        /// <summary>
        /// 去括号的名称
        /// </summary>
        [NonSerialized, XmlIgnore]
        private string _trimMC;
        /// <summary>
        /// 去括号的规格
        /// </summary>
        [NonSerialized, XmlIgnore]
        private string _trimGG;
        /// <summary>
        /// 去括号的名称
        /// </summary>
        [XmlIgnore]
        public string TrimMC { get; }
        /// <summary>
        /// 规格
        /// </summary>
        [XmlIgnore]
        public string TrimGG { get; }
    }
}
