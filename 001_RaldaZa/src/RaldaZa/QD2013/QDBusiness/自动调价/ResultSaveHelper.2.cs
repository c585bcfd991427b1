using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 目标值搜索结果保存辅助类
    /// </summary>
    public abstract class ResultSaveHelper
    {
    }
}
