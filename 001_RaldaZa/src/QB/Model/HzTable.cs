using System;

namespace QB.Model
{
    /// <summary>
    /// Excel模板
    /// </summary>
    [Serializable]
    public class HzTable : EntityBase
    {
        /// <summary>
        /// 模板字段
        /// </summary>
        public string Tbr { get; set; }

        /// <summary>
        /// 模板ID，1-单位工程汇总表，2—单项工程汇总表，3-施工取费表，4-综合单价分析表
        /// </summary>
        public int MBID { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string MC { get; set; }

        /// <summary>
        /// 验证是否非法
        /// </summary>
        public bool Result { get; set; }
    }
}
