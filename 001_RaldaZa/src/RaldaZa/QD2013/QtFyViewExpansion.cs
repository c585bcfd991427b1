using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Repository;
using RaldaZa.QD2013.Modules.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 前台组织机构树管理基类
    /// </summary>
    public abstract class QtFyViewExpansion : ViewExpansion, IViewExpansion, IQtFyViewExpansion
    {
    }
}
