namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 会员（企业）数据导航。DataNavigationFactory 生成并以本接口返回，宿主通过 IBaseDataNavigation 的成员显示、过滤和调用数据。
    /// </summary>
    public interface IMemberNavigation : IBaseDataNavigation
    {
    }
}
