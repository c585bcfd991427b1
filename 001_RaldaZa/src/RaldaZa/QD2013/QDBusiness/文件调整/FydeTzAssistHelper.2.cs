/*
 * Keeps a per-instance config path and a list of FydeTzConfig entries.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.文件调整
{
    /// <summary>
    /// 费用调整辅助类
    /// </summary>
    public class FydeTzAssistHelper
    {
        /// <summary>
        /// readonly, so only a constructor or field initializer can set it.
        /// </summary>
        private readonly string _configPath;
        private List<FydeTzConfig> _configs;
    }
}
