/*
 * Static class caching a MemberInfo list per Type, with a nested internal ObjectLock class.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RaldaZa.Framework.Extension
{
    public static class Obj2Extension
    {
        private static Dictionary<Type, List<MemberInfo>> _memberCache;

        internal class ObjectLock
        {
        }
    }
}
