namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// One entry (a ration code) of a sub-number and its figures for the bill: 带导值 the quantity of
    /// those rations under the bill, 采用值 that quantity per unit of the bill, 其他值 how many such
    /// rations the bill holds, 列信息 their unit.
    /// </summary>
    public class QdCurrentYbhInfo
    {
        public string Entry { get; set; }
        public string Ybh { get; set; }
        public bool 发包人重新计算 { get; set; }
        public string 列信息 { get; set; }
        public float 带导值 { get; set; }
        public float 采用值 { get; set; }
        public float 其他值 { get; set; }
    }
}
