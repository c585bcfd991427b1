namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 清单导航：按清单库浏览并调用清单。DataNavigationFactory 生成并以本接口返回，宿主通过 IBaseDataNavigation 的成员显示、过滤和调用数据。
    /// </summary>
    public interface IBillNavigation : IBaseDataNavigation
    {
    }
}
