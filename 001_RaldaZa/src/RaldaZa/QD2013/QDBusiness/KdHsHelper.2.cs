using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 开单工时辅助类
    /// </summary>
    public class KdHsHelper : XmlConfigHelper<KdHsItem>
    {
    }

}
