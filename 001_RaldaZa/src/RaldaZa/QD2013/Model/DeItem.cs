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
        public DeItem()
        {
        }

        /// <summary>
        /// A ration under a bill, as a rebuild of the bill's rations makes it: its order, code, quantity and kind.
        /// </summary>
        public DeItem(int index, int mode, string parentNo, string rationNo, string name, double gcl, string type, object qdData, bool notUpdateMc)
        {
            this.Index = index;
            this.XMPx = index;
            this.BH = rationNo;
            this.MC = name;
            this.Sl = gcl;
            this.GCLB = type;
        }

        /// <summary> 所属清单 </summary>
        [System.Xml.Serialization.XmlIgnore]
        public XmItem XmItem
        {
            get { return this.Parent as XmItem; }
            set { this.Parent = value; }
        }

        /// <summary>
        /// 所附的定额路径: the bill path the batch replace dialog shows beside the ration (MaterialBatchReplaceFrm)
        /// </summary>
        [XmlIgnore]
        public string AttachedQuertLj { get; set; }

        /// <summary>
        /// 定额子目的标识: the element's identity, as text
        /// </summary>
        [XmlIgnore]
        public string DeItemId
        {
            get { return this.Ident.ToString(); }
        }

        /// <summary>
        /// 数量（Sl）以 decimal 读写
        /// </summary>
        [XmlIgnore]
        public decimal Q
        {
            get { return (decimal) this.Sl; }
            set { this.Sl = (double) value; }
        }

        /// <summary>
        /// 按设置的小数位数 dw 取整数量（四舍五入）
        /// </summary>
        public void NP(RaldaZa.QD2013.BaseNavigation.ConfigInfoPack clb, decimal dw)
        {
            this.Q = Math.Round(this.Q, (int) dw, MidpointRounding.AwayFromZero);
        }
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
