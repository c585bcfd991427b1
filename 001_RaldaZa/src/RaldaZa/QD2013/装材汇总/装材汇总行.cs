namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// A row of a 装材汇总 navigation view: its category code, number and name, and the page's row it stands for.
    /// </summary>
    public class 装材汇总行
    {
        public string 类别码 { get; set; }

        public string 编号 { get; set; }

        public string 名称 { get; set; }

        public object Item { get; set; }
    }
}
