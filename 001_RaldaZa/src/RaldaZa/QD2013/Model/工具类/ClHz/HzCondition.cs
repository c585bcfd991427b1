using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.工具类.ClHz
{
    /// <summary>
    /// 材料汇总条件：适用的汇总来源、汇总方式、查询条件和行条件
    /// </summary>
    public class HzCondition
    {
        /// <summary>
        /// 汇总方式
        /// </summary>
        public enum HzMethodType
        {
            汇总数据,
        }

        /// <summary>
        /// Ext 中记录汇总类别的键
        /// </summary>
        public const string tKind = nameof(tKind);

        /// <summary>
        /// 适用的来源；包含一行来源的全部位时，该条件用于这一行
        /// </summary>
        public ClSource ApplyFor { get; set; }

        public HzMethodType HzMethod { get; set; }

        /// <summary>
        /// 扩展信息（如汇总类别、目录类别的标记）
        /// </summary>
        public Dictionary<string, string> Ext { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// 查询条件
        /// </summary>
        public RowCondition QueryCondition { get; set; } = new RowCondition();

        /// <summary>
        /// 行条件
        /// </summary>
        public List<RowCondition> RowConditions { get; set; } = new List<RowCondition>();

        public bool LockToogle { get; set; }
        public bool LyToogle { get; set; }
        public bool RowDetect { get; set; }
        public bool IsSunSum { get; set; }
    }

    /// <summary>
    /// 一条过滤条件
    /// </summary>
    public class RowCondition
    {
        /// <summary>
        /// 条件（也用作 HzFilter 的键）
        /// </summary>
        public string Condition { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Enable { get; set; }
    }

    /// <summary>
    /// 汇总的基础过滤行：取自选项中第一个汇总条件的开关
    /// </summary>
    public class HzConditionBaseFilter : RowCondition
    {
        public bool LockToogle { get; set; }
        public bool LyToogle { get; set; }
        public bool RowDetect { get; set; }
        public bool SunSum { get; set; }

        /// <summary> 基础过滤的查询条件 </summary>
        public QueryHzCondition ClCondition { get; set; }
    }
}
