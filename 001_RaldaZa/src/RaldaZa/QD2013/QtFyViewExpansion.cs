using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 前台组织机构树管理基类
    /// </summary>
    public abstract class QtFyViewExpansion : ViewExpansion, IViewExpansion, IQtFyViewExpansion
    {
    }
}
