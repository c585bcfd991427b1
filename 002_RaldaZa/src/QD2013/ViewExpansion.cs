/*
 * Abstract base for view extensions, whose subclasses must build a Control, together with a static
 * cache of objects keyed by type.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 控件扩展基类
    /// </summary>
    public abstract partial class ViewExpansion : IViewExpansion
    {
        public abstract Control GenerateControl();
    }

    /// <summary>
    /// 扩展实例缓存工具
    /// </summary>
    public static class ViewExpansionsCacheUtils
    {
        /// <summary>
        /// Keyed by Type, so it holds at most one object per type.
        /// </summary>
        private static readonly Dictionary<System.Type, object> _cache;
    }
}
