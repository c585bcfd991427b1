/*
 * Abstract generic base over XConfigHelper2 with a path and an abstract Load from an XElement;
 * TConfig needs a public parameterless constructor.
 */
using System.Xml.Linq;
using RaldaZa.Framework.Toosl;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Xml配置操作辅助类，给文本类帮助类继承使用
    /// </summary>
    /// <typeparam name="TConfig"></typeparam>
    public abstract class XmlConfigHelper2<TConfig> : XConfigHelper2<TConfig>
                                             where TConfig : new()
    {
        private string _path;
        /// <summary>
        /// Each concrete subclass must implement this overload.
        /// </summary>
        public abstract void Load(XElement element);
    }
}
