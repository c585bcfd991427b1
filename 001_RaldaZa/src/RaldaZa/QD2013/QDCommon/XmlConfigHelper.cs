/*
 * Extends XConfigHelper with a path and a second abstract Load that takes an XElement.
 */
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// xml实现的配置辅助类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class XmlConfigHelper<T> : XConfigHelper<T>
    {
        private string _path;
        /// <summary>
        /// Concrete subclasses must implement both this and the path-based Load.
        /// </summary>
        public abstract void Load(XElement element);
    }
}
