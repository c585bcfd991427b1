/*
 * Static deep-copy support with two per-type caches: one of whether a type is a struct, and one of
 * copy functions. Each cache has its own lock object. A copy function takes an object and an
 * object-to-object dictionary and returns an object. The nested comparer tells objects apart by
 * identity alone.
 */
using System.Collections.Generic;


namespace RaldaZa.Framework.Serialization
{
    /// <summary>
    ///     深复制（使用表达式树）
    /// </summary>
    public static class DeepCopyByExpressionTrees
    {
        private static readonly object _mIsStructLocker = new object();
        private static Dictionary<System.Type, bool> _mIsStructCache;
        private static readonly object _mCopyFunctionsLocker = new object();

        private static Dictionary<System.Type, System.Func<object, Dictionary<object, object>, object>> _mCopyFunctions;

        private static readonly System.Type _mStringType = typeof (string);

        private static readonly System.Type _mDictionaryType =
            typeof (System.Collections.IDictionary);

        private static readonly System.Type _mEnumerableType =
            typeof (System.Collections.IEnumerable);

        /// <summary>
        /// Array.Clone makes a shallow copy: the new array holds the same element references.
        /// </summary>
        private static readonly System.Reflection.MethodInfo _mArrayCloneMethod =
            typeof (System.Array).GetMethod("Clone");

        private static readonly System.Type _mTaskType =
            typeof (System.Threading.Tasks.Task);

        /// <summary>
        /// Looked up on a type named Serialize, not on this class; GetMethod yields null when no
        /// public WaitTask exists.
        /// </summary>
        private static readonly System.Reflection.MethodInfo _mWaitTaskMethod =
            typeof (Serialize).GetMethod("WaitTask");

        /// <summary>
        /// Ignores any Equals or GetHashCode override, so value-equal objects stay distinct keys.
        /// </summary>
        public class ReferenceEqualityComparer : System.Collections.Generic.EqualityComparer<object>
        {
            /// <summary>
            /// Two references are equal only when they are the same object.
            /// </summary>
            public override bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public override int GetHashCode(object obj)
            {
                // Identity hash, stable for the object's lifetime and 0 for null, consistent with
                // ReferenceEquals.
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
