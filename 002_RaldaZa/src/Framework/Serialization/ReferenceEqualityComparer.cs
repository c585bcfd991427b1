using System.Collections.Generic;

namespace RaldaZa.Framework.Serialization
{
    /// <summary>
    ///     引用类的对象判等
    /// </summary>
    public class ReferenceEqualityComparer : EqualityComparer<object>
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
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
        }
    }
}
