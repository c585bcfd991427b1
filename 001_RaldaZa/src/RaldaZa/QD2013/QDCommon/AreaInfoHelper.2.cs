/*
 * Holds a path, an XML root, a loaded flag and two dictionaries keyed by string.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 地区信息辅助类
    /// </summary>
    public partial class AreaInfoHelper
    {
        private readonly string _path;
        private XElement _root;
        /// <summary>
        /// A bool field, so it reads false until set.
        /// </summary>
        private bool _loaded;
        private Dictionary<string, string> _areaNames;
        private Dictionary<string, int> _areaIndexes;
    }
}
