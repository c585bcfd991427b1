namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// 表头配置项: one header of an imported data table and the header table it comes from.
    /// </summary>
    public class DataClass
    {
        /// <summary>
        /// 表头名称
        /// </summary>
        public string HeardName { get; set; }

        /// <summary>
        /// 来源表头表的序号 (3 or 18 in the 装材 import)
        /// </summary>
        public int FromTableHeardIndex { get; set; }
    }
}
