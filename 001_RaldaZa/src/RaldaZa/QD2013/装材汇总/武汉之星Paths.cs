namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The 武汉之星 folder of the pages.
    /// </summary>
    public class 武汉之星Paths
    {
        public 装材汇总Folder 装材汇总 { get; } = new 装材汇总Folder();
    }
}
