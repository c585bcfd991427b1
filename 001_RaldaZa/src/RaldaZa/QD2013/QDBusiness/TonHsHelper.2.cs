using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 投标会审辅助类
    /// </summary>
    public class TonHsHelper : XmlConfigHelper<TonHsItem>
    {
    }
}
