/*
 * Static class whose only member is a private static MethodInfo field.
 */
using System.Reflection;

namespace RaldaZa.Framework.Serialization
{
    public static class DeepCopyByReflection
    {
        private static readonly MethodInfo _mCloneMethod;
    }
}
