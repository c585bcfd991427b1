namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The other things the navigation views share; 其他4 the grids' layouts.
    /// </summary>
    public class 装材汇总其他
    {
        public 装材汇总布局 其他4 { get; } = new 装材汇总布局();
    }
}
