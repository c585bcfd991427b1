/*
 * XML configuration stored in Config\Comb.config through XmlConfig<CombConfig> and described as
 * the CombGuid settings. LastTenthMilliseconds records when a CombGuid was last generated, and its
 * display name gives the unit as 100 nanoseconds.
 */
namespace RaldaZa.Framework.Core.Configuration
{
    using RaldaZa.Framework.Core.Xml;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Reflection.Emit;
    using System.Xml.Serialization;

    [Description("CombGuid 配置"), XmlConfigFile(@"Config\Comb.config")]
    public class CombConfig : XmlConfig<CombConfig>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int lastValue;

        [DisplayName("上次系统生成CombGuid时的时间，单位：100纳秒")]
        public int LastTenthMilliseconds { get; set; }
    }
}
