/*
 * Contract to read from and write to a stream with a context object; Read returns a bool.
 */
using System.IO;

namespace RaldaZa.Framework.Core.Serialization.Interface
{
    public interface IAccessor
    {
        bool Read(Stream stream, object context);
        void Write(Stream stream, object context);
    }
}
