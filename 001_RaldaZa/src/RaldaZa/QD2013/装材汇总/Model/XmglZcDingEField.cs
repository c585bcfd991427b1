namespace RaldaZa.QD2013.装材汇总.Model
{
    /// <summary>
    /// The columns of the 定额导航 grid.
    /// </summary>
    public class XmglZcDingEField
    {
        public string[] Columns { get; } = { "编号", "名称" };
    }
}
