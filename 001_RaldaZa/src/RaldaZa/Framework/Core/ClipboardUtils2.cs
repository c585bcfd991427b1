/*
 * Nests a serializable class that pairs an arbitrary AddInfo object with a Type.
 */
using System;

namespace RaldaZa.Framework.Core
{
    public abstract class ClipboardUtils2
    {
        [Serializable]
        public class MyClipTypeInfo
        {
            public object AddInfo { get; set; }

            /// <summary>
            /// This field is excluded from serialization, so it comes back null after
            /// deserializing.
            /// </summary>
            [NonSerialized]
            private Type clipType;
        }
    }
}
