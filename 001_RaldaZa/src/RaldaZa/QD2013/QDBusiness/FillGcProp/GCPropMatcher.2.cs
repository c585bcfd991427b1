/*
 * Holds per-instance state for GCPropMatcher, a MatchConfig and a Document, plus a self-applying
 * delegate type.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013.QDBusiness.FillGcProp
{
    /// <summary>
    /// GC属性补充方法
    /// </summary>
    public class GCPropMatcher
    {
        /// <summary>
        /// The delegate receives itself as its first argument, which lets an anonymous method call
        /// itself recursively.
        /// </summary>
        public delegate void SelfApplicable<T>(GCPropMatcher.SelfApplicable<T> self, T arg);
        private MatchConfig _config;
        private Document _document;
    }
}
