using System.Collections.Generic;

namespace RaldaZa.Framework.Serialization
{
    /// <summary>
    ///     引用类的对象判等
    /// </summary>
    public class ReferenceEqualityComparer : EqualityComparer<object>
    {
    }
}
