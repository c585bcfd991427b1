/*
 * Keeps static state: a loaded flag, program lists keyed by string, and two name sets.
 */
using System.Collections.Generic;
using RaldaZa.Framework.Common.CustormException;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Configs;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 取费程序设置管理.
    /// </summary>
    public abstract class QfszSetting
    {
        private static bool _loaded;
        /// <summary>
        /// Each key maps to one List&lt;string&gt;, so one name can hold several entries.
        /// </summary>
        private static Dictionary<string, List<string>> _programs;
        private static HashSet<string> _names;

        /// <summary>
        /// A separate HashSet from _names, so a name can be in one, both or neither.
        /// </summary>
        private static HashSet<string> _userNames;
    }
}
