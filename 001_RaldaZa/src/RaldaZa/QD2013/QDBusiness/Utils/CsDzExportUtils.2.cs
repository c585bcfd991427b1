using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// 指标导则导出相关数据工具类
    /// </summary>
    public abstract class CsDzExportUtils
    {
    }
}
