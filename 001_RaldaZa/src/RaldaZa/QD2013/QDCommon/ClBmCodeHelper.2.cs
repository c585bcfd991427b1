/*
 * Keeps two string-to-string dictionaries per instance.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 材料编码辅助类
    /// </summary>
    public class ClBmCodeHelper
    {
        /// <summary>
        /// Each key maps to one value; readonly fixes only the instance.
        /// </summary>
        private readonly Dictionary<string, string> _codes;
        private readonly Dictionary<string, string> _names;
    }
}
