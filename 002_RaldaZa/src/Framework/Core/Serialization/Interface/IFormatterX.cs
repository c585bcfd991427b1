/*
 * Formatter contract shared by IBinary, IJson and IXml. It has a settable stream, a stack of host
 * objects, the current member, a text encoding, a UseProperty flag and a log. Writes, plus typed
 * Read and TryRead, report results through bool or ref.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace RaldaZa.Framework.Core.Serialization.Interface
{
    public interface IFormatterX
    {
        Stream Stream { get; set; }

        Stack<object> Hosts { get; }

        MemberInfo Member { get; set; }

        Encoding Encoding { get; set; }

        bool UseProperty { get; set; }

        Log.ILog Log { get; set; }

        bool Write(object value, System.Type type = null);

        object Read(System.Type type);

        T Read<T>();

        bool TryRead(System.Type type, ref object value);
    }
}
