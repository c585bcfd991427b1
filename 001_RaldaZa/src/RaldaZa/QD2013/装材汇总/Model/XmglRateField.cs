namespace RaldaZa.QD2013.装材汇总.Model
{
    /// <summary>
    /// The columns of the 组件导航 grid.
    /// </summary>
    public class XmglRateField
    {
        public string[] Columns { get; } = { "类别码", "名称" };
    }
}
