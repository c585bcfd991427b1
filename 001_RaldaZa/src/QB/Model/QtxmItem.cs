using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QB.Model
{
    /// <summary>
    /// 项目费
    /// </summary>
    [DataContract]
    [Serializable]
    public class QtxmItem : EntityBase
    {
        /// <summary>
        /// 金额
        /// </summary>
        [DataMember]
        public decimal JE { get; set; }

        /// <summary>
        /// 项目名称
        /// </summary>
        [DataMember]
        public String XMMC { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        [DataMember]
        public String XH { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public String BZ { get; set; }

        /// <summary>
        /// 其他费子项费用
        /// </summary>
        [DataMember]
        public List<QtfzcItem> QtfzcItems { get; set; }
    }
}
