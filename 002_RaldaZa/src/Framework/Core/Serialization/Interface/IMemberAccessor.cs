/*
 * Reads or writes a single member through a formatter; Read returns a bool.
 */
using System.Reflection;

namespace RaldaZa.Framework.Core.Serialization.Interface
{
    public interface IMemberAccessor
    {
        bool Read(IFormatterX fm, MemberInfo member);
        void Write(IFormatterX fm, MemberInfo member);
    }
}
