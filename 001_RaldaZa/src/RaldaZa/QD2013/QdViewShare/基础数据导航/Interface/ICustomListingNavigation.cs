using RaldaZa.QD2013.BaseNavigation;

namespace RaldaZa.QD2013.QdViewShare.基础数据导航.Interface
{
    /// <summary>
    /// 补充清单导航。DataNavigationFactory 生成并以本接口返回，宿主通过 IBaseDataNavigation 的成员显示、过滤和调用数据。
    /// </summary>
    public interface ICustomListingNavigation : IBaseDataNavigation
    {
    }
}
