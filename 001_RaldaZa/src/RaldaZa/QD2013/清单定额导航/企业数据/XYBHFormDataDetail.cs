namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    /// <summary>
    /// The figures of one entry as the pane lists them.
    /// </summary>
    public class XYBHFormDataDetail
    {
        public string Caption { get; set; }
        public string 列信息 { get; set; }
        public float 带导值 { get; set; }
        public float 采用值 { get; set; }
        public float 其他值 { get; set; }
    }
}
