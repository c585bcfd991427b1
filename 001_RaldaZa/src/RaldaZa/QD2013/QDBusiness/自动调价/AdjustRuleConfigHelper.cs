/*
 * Specializes XmlAutoConfigHelper for AdjustRuleConfig and keeps one static AdjustRuleConfig
 * shared by all instances.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;


namespace RaldaZa.QD2013.QDBusiness.自动调价
{
    /// <summary>
    /// 自动调价设置辅助类。
    /// </summary>
    public class AdjustRuleConfigHelper : XmlAutoConfigHelper<AdjustRuleConfig>
    {
        private static AdjustRuleConfig _defaultConfig;
    }
}
