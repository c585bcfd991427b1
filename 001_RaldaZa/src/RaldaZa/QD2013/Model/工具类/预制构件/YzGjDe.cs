namespace RaldaZa.QD2013.Model.工具类.预制构件
{
    /// <summary>
    /// 用于构建gj.xml的数据
    /// </summary>
    public class YzGjDe
    {
        /// <summary>
        /// 定额编号
        /// </summary>
        public string HlBh { get; set; }
        /// <summary>
        /// 构建编号
        /// </summary>
        public string DeBh { get; set; }
        /// <summary>
        /// 构件类型
        /// </summary>
        public string GjLx { get; set; }
        /// <summary>
        /// 气割分量
        /// </summary>
        public double QgFl { get; set; }
        /// <summary>
        /// 冷弯分量
        /// </summary>
        public double LrFl { get; set; }
        /// <summary>
        /// 组件组
        /// </summary>
        public string Group { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Mc { get; set; }

        // Plain values the callers read and write; each keeps the value last set.
        public int GJ { get; set; }
        public int YZ { get; set; }
        /// <summary> 预制构件定额所在的定额子目 </summary>
        public DeItem ParentItem { get; set; }
        /// <summary> 清单下对应的定额项 </summary>
        public XmItem QdDeItem { get; set; }
    }
}
