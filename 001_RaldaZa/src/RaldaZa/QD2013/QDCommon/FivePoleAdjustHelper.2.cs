/*
 * Keeps static state for FivePoleAdjustHelper, a loaded flag and a config path, both shared by
 * every instance.
 */
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Common.Security;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.Configs;
using RaldaZa.QD2013.QDCommon.Configs;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 五大要素相关
    /// </summary>
    public class FivePoleAdjustHelper
    {
        /// <summary>
        /// A static bool, so it reads false until set.
        /// </summary>
        private static bool _loaded;
        private static string _configPath;
    }
}
