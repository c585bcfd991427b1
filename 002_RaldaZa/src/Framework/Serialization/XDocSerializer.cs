/*
 * Holds the state of a disposable XML serializer: a static assembly list shared by all instances,
 * plus each instance's culture, target object and set of references already seen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace RaldaZa.Framework.Serialization
{
    /// <summary>
    /// 序列化到Xml
    /// </summary>
    public partial class XDocSerializer : IDisposable
    {
        private static readonly List<Assembly> _assemblies;

        private CultureInfo _culture;
        private object _target;
        private HashSet<object> _references;
        
        /// <summary>
        /// Carries the target, a value and its name-to-member map while reading.
        /// </summary>
        internal class ReadContext
        {
            internal object Target;

            internal object Value;

            internal Dictionary<string, MemberInfo> Members;
        }
    }
}
