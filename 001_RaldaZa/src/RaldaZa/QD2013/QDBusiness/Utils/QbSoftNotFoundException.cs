using System;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// 未找到清办软件异常
    /// </summary>
    public class QbSoftNotFoundException : ApplicationException
    {
    }
}
