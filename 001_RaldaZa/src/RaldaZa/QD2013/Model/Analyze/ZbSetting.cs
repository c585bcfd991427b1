/*
 * Serves indicator calculations by reading the fee-category list from the "rule" entry of the JSON
 * settings file, which one shared reader opens for every caller.
 */
using RaldaZa.QD2013.GB.ViewControls.GrdCharge;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 用于指标的计算
    /// </summary>
    public abstract class ZbSetting
    {
        static ConfigRw configRw = new ConfigRw(@"Config\ZbSetting.json");

        /// <summary>
        /// 取费专业一级目录名字
        /// </summary>

        public static string[] GsFaList
        {
            get { return configRw.GetValue<RuleConfig>("rule").GsFaList; }
        }
    }
}
