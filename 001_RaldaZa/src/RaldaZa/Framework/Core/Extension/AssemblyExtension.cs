/*
 * Exposes an assembly's types as a lazy sequence, so GetTypes runs, and any load error is thrown,
 * only once enumeration begins.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace RaldaZa.Framework.Core.Extension
{
    public static class AssemblyExtension
    {
        public static IEnumerable<Type> GetTypes2(this Assembly assembly)
        {
            Type[] types = assembly.GetTypes();
            foreach (var t in types)
            {
                yield return t;
            }
        }
    }
}
