namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// The remarks pane beside a navigation view; its DataSource takes the grid's request to move to it.
    /// </summary>
    public class 装材汇总备注
    {
        public 装材汇总备注数据 DataSource { get; } = new 装材汇总备注数据();
    }
}
