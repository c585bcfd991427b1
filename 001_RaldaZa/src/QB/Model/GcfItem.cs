using System;
using System.Collections.Generic;

namespace QB.Model
{
    /// <summary>
    /// 工程费
    /// </summary>
    [Serializable]
    public class GcfItem : EntityBase
    {
        /// <summary>
        /// 编号/序号
        /// </summary>
        public string BH { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string MC { get; set; }

        /// <summary>
        /// 费率/建筑面积
        /// </summary>
        public decimal FL { get; set; }

        /// <summary>
        /// 父级Id
        /// </summary>
        public long ParentId { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal JE { get; set; }

        /// <summary>
        /// 计算基数
        /// </summary>
        public String JSBF { get; set; }

        /// <summary>
        /// 对应何种规则的目录
        /// </summary>
        public Catalog Catalog { get; set; }
        
        /// <summary>
        /// 费用项下子项费用
        /// </summary>
        public List<GcfItem> GcfItems { get; set; }
    }
}
