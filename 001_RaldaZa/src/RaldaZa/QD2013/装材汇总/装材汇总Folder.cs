namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The 装材汇总 folder of the pages.
    /// </summary>
    public class 装材汇总Folder
    {
        public 装材汇总Pages 装材汇总 { get; } = new 装材汇总Pages();
    }
}
