/*
 * Keeps a static map from string keys to MatCache instances.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;
using RaldaZa.Framework.Core.IO;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 仅处理Xml数据结构下的材料数据读取
    /// </summary>
    public abstract class XmlMatHelper
    {
        /// <summary>
        /// MatCache entries are IDisposable.
        /// </summary>
        private static Dictionary<string, MatCache> _caches;
    }
}
