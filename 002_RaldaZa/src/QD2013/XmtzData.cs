namespace RaldaZa.QD2013
{
    /// <summary>
    /// 行政区域基础数据
    /// </summary>
    public class XmtzData
    {
        /// <summary>
        /// 行政区域类型(1：特大城市  2：大城市 3：中等城市 4：小城市)
        /// </summary>
        public string XzqylxValue { get; set; }

        /// <summary>
        /// 数据说明
        /// </summary>
        public string ShuoMingValue { get; set; }


        /// <summary>
        /// 项目特征文字（每行“名称：描述”）
        /// </summary>
        public string XmtzString { get; set; }
    }
}
