/*
 * Static class with one process-wide dictionary that maps a Type to a cached object.
 */
using System;
using System.Collections.Generic;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013
{
    public static class ViewExpansionsCacheUtils
    {
        private static readonly Dictionary<Type, object> caches = new Dictionary<Type, object>();
    }
}
