/*
 * Wraps one XElement for GcAreaInfo.
 */
using System.Xml.Linq;
using RaldaZa.Framework.Common;
using System.Web.Script.Serialization;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 工程地区配置---提供可访问配置内容的成员及一些功能成员
    /// </summary>
    public class GcAreaInfo
    {
        /// <summary>
        /// readonly, so the element reference is fixed after construction.
        /// </summary>
        private readonly XElement _element;
    }
}
