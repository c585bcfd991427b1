using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QB.Model
{
    /// <summary>
    /// 甲供材料
    /// </summary>
    [DataContract]
    [Serializable]
    public class JgclItem : EntityBase
    {
        /// <summary>
        /// 序号
        /// </summary>
        [DataMember]
        public string XH { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        [DataMember]
        public string BH { get; set; }

        /// <summary>
        /// 甲供编码=结算编码
        /// </summary>
        [DataMember]
        public string JGBM { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [DataMember]
        public string MC { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        [DataMember]
        public string GG { get; set; }


        /// <summary>
        /// 单位
        /// </summary>
        [DataMember]
        public string DW { get; set; }

        /// <summary>
        /// 工程量
        /// </summary>
        [DataMember]
        public decimal SL { get; set; }

        /// <summary>
        /// Catalog id, serialized alongside Catalog below. Nothing in this class keeps the two in
        /// step, so code that changes one has to change the other or they will disagree after a
        /// round trip.
        /// </summary>
        [DataMember]
        public long CatalogId { get; set; }

        /// <summary>
        /// 送检单价
        /// </summary>
        [DataMember]
        public decimal SQDJ { get; set; }

        /// <summary>
        /// 送检合价
        /// </summary>
        [DataMember]
        public decimal SQHJ { get; set; }

        /// <summary>
        /// 暂转数量
        /// </summary>
        [DataMember]
        public decimal ZZSL { get; set; }

        /// <summary>
        /// 送货单价
        /// </summary>
        [DataMember]
        public decimal SHDJ { get; set; }

        /// <summary>
        /// 送货合价
        /// </summary>
        [DataMember]
        public decimal SHHJ { get; set; }

        /// <summary>
        /// 质量等级
        /// </summary>
        [DataMember]
        public string ZLDJ { get; set; }

        /// <summary>
        /// 厂家供应商
        /// </summary>
        [DataMember]
        public string GYSJ { get; set; }

        /// <summary>
        /// 送达地点
        /// </summary>
        [DataMember]
        public string SDDD { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string BZ { get; set; }

        /// <summary>
        /// Serialized as a data member, so the full Catalog object is written with this item and
        /// with every nested item in JgclItems. The Catalog type must itself be serializable by the
        /// serializer in use, or serializing this item throws.
        /// </summary>
        [DataMember]
        public Catalog Catalog { get; set; }

        /// <summary>
        /// The fields the main-item export writes (ZYITEM of JGCL): the ZY names of 编号, 单位, 数量,
        /// 送检单价/合价, 名称, 备注, 规格, 序号 and 质量等级, and the budget (YS) values beside them.
        /// </summary>
        public string ZYBH { get { return BH ?? ""; } set { BH = value; } }
        public string ZYDW { get { return DW ?? ""; } set { DW = value; } }
        public decimal ZYSL { get { return SL; } set { SL = value; } }
        public decimal ZYDJ { get { return SQDJ; } set { SQDJ = value; } }
        public decimal ZYHJ { get { return SQHJ; } set { SQHJ = value; } }
        public string ZYMC { get { return MC ?? ""; } set { MC = value; } }
        public string ZYBZ { get { return BZ ?? ""; } set { BZ = value; } }
        public string ZYGG { get { return GG ?? ""; } set { GG = value; } }
        public string ZYXH { get { return XH ?? ""; } set { XH = value; } }
        public string ZYZCZLD { get { return ZLDJ ?? ""; } set { ZLDJ = value; } }
        public decimal ZYYSDJ { get; set; }
        public decimal ZYYSHJ { get; set; }
        public decimal ZYYSSL { get; set; }
        public int ZYLX { get; set; }
        public string ZYCLLY { get; set; } = "";
        public decimal ZYDJFIT { get; set; }
        public decimal ZYYSDJFIT { get; set; }
        public QB.Core.EnumType.ClType ClType { get; set; }
        public string ZYDEBH { get; set; } = "";
        public int ZYCBFL { get; set; }
        public decimal ZYXZYF { get; set; }
        public decimal ZYYSYF { get; set; }
        public string ZYYSDEBH { get; set; } = "";
        public string ZYSBBZ { get; set; } = "";
        public QB.Core.EnumType.CatalogType CatalogType { get; set; } = QB.Core.EnumType.CatalogType.JGCL;

        /// <summary>
        /// 甲供材料子项费用
        /// </summary>
        [DataMember]
        public List<JgclItem> JgclItems { get; set; }
    }
}
