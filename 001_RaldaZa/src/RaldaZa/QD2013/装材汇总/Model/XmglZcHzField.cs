namespace RaldaZa.QD2013.装材汇总.Model
{
    /// <summary>
    /// The columns of the 装材导航 and 补充装材导航 grids.
    /// </summary>
    public class XmglZcHzField
    {
        public string[] Columns { get; } = { "类别码", "编号", "名称" };
    }
}
