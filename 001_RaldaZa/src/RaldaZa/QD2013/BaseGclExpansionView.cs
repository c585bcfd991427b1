
namespace RaldaZa.QD2013
{
    /// <summary>
    /// 工程造价的窗体的续加接口
    /// </summary>
    public class BaseGclExpansionView : BaseExpansionView
    {
    }
}
