using System;
using System.Runtime.InteropServices;

namespace QB.Core.DataModels
{
    /// <summary>
    /// 报价清标中单项负偏差基本类
    /// 绑定负偏差列表，属性必须给get有方法
    /// </summary>
    [ComVisible(false)]
    [Serializable]
    public class BjNegativeBase
    {
        /// <summary>
        /// Backs LocationInfo, which has only a getter: the bound list needs a readable property,
        /// and no public setter is offered. The field starts null, so a bound LocationInfo column
        /// reads null unless this field is assigned. Every level of the bid tree inherits these
        /// columns.
        /// </summary>
        private XmItemLocationInfo _locationInfo = null;
        /// <summary>
        /// 名称
        /// </summary>
        public string MC { get; set; }
        /// <summary>
        /// 编号
        /// </summary>
        public string BH { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string DW { get; set; }
        /// <summary>
        /// 类别
        /// </summary>
        public string LB { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string GG { get; set; }
        /// <summary>
        /// 工程量
        /// </summary>
        public decimal GCL { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal DJ { get; set; }
        /// <summary>
        /// 控制价单价
        /// </summary>
        public decimal KZJDJ { get; set; }
        /// <summary>
        /// 清单专业
        /// </summary>
        public string QDBM { get; set; }
        /// <summary>
        /// 定额专业
        /// </summary>
        public string DEBM { get; set; }
        /// <summary>
        /// 结果 %
        /// </summary>
        public string Result { get; set; }
        /// <summary>
        /// 定位Url
        /// </summary>
        public string locateUrl { get; set; }
        /// <summary>
        /// 定位信息
        /// </summary>
        public XmItemLocationInfo LocationInfo { get { return _locationInfo; } }
    }
}
