namespace RaldaZa.QD2013.Model.Interface
{
    /// <summary>
    /// 工作项目 (Gzxl): an item an automatic conversion element stands for (AutoHsElement.Expend).
    /// </summary>
    public interface IGzxl
    {
    }

    /// <summary>
    /// An item of a grid project's standard line list: its 标准线路 (Glxl).
    /// </summary>
    public interface IGlxl
    {
        object Glxl { get; }
    }
}
