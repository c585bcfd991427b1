using RaldaZa.QD2013.QDCommon;
using RaldaZa.TemplateEngine.Docx.Utility;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.QDRpt;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 开单工时工具类
    /// </summary>
    public abstract class KhsUtils
    {
    }
}
