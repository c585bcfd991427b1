namespace RaldaZa.QD2013
{
    /// <summary>
    /// 工程工作区的视图扩展（插件按此类型提供，DocumentViewExpansions 取得）。
    /// </summary>
    public interface IDocumentViewExpansion : IViewExpansion
    {
    }

    /// <summary>
    /// 分部分项（清单项目）视图的扩展。
    /// </summary>
    public interface IXmViewExpansion : IViewExpansion
    {
    }

    /// <summary>
    /// 其他费用视图的扩展。
    /// </summary>
    public interface IQtFyViewExpansion : IViewExpansion
    {
    }

    /// <summary>
    /// 设备汇总视图的扩展。
    /// </summary>
    public interface ISbHzViewExpansion : IViewExpansion
    {
    }

    /// <summary>
    /// 主材汇总视图的扩展。
    /// </summary>
    public interface IZcHzViewExpansion : IViewExpansion
    {
    }
}
