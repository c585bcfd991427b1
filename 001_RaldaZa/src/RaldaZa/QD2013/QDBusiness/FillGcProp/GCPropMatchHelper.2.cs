/*
 * Keeps one static, read-only path string for GCPropMatchHelper, shared by all instances.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013.QDBusiness.FillGcProp
{
    /// <summary>
    /// GC属性补充辅助类 
    /// </summary>
    public class GCPropMatchHelper
    {
        /// <summary>
        /// Assignable only in a static initializer or static constructor.
        /// </summary>
        private static readonly string _configPath;
    }
}
