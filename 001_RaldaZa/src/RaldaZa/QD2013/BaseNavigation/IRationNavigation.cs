namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额导航：按定额库浏览并调用定额。DataNavigationFactory 生成并以本接口返回，宿主通过 IBaseDataNavigation 的成员显示、过滤和调用数据。
    /// </summary>
    public interface IRationNavigation : IBaseDataNavigation
    {
    }
}
