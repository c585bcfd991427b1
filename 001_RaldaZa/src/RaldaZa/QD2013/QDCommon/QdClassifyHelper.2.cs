/*
 * Keeps static state, a loaded flag and two string lists of class names and keywords, shared
 * process-wide.
 */
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon.Configs;
using RaldaZa.QD2013.QDCommon.Utils;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// qd分类辅助类
    /// </summary>
    public abstract class QdClassifyHelper
    {
        private static bool _loaded;
        /// <summary>
        /// Separate List&lt;string&gt; fields; each List keeps insertion order and allows
        /// duplicates.
        /// </summary>
        private static List<string> _classNames;
        private static List<string> _keywords;
    }
}
