using System;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 定额子目：清单项目下的定额项（定额编号为 XmItem.DeBh）。也随存储值保存（XmValueStoreInfo.Des）。
    /// </summary>
    [Serializable]
    public class DeItem : XmItem
    {
        /// <summary>
        /// 数量
        /// </summary>
        public double Sl { get; set; }

        /// <summary> 定额编号 </summary>
        [XmlIgnore]
        public string DEBH { get { return this.BH; } }
        /// <summary> 定额名称 </summary>
        [XmlIgnore]
        public string DEMC { get { return this.MC; } }
        /// <summary> 定额单位 </summary>
        [XmlIgnore]
        public string DEDW { get { return this.DW; } }
        /// <summary> 定额在清单中的排序号 </summary>
        public int XMPx { get; set; }
        /// <summary> 标准人工的汇总方式 </summary>
        public BzrgType BZRGTYPE { get; set; }
    }

    /// <summary>
    /// 定额标准人工的汇总方式
    /// </summary>
    public enum BzrgType
    {
        正常,
        仅作为人工工日汇总,
    }
}
