using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.工程信息报告;

namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// html转pdf辅助类
    /// </summary>
    public class htmlToPDFHelper
    {
    }
}
