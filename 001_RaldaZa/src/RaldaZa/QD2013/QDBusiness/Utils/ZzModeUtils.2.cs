using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.QDClient.ApiService;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// 指标分析配置方式工具类
    /// </summary>
    public abstract class ZzModeUtils
    {
    }
}
