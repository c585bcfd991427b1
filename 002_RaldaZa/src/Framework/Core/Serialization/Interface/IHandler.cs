/*
 * Handler attached to one formatter host. It has a settable Priority and compares with other
 * handlers of that host type, and Write and TryRead report success as bool.
 */
using System;

namespace RaldaZa.Framework.Core.Serialization.Interface
{
    public interface IHandler<THost> : IComparable<IHandler<THost>> where THost : IFormatterX
    {
        THost Host { get; set; }

        int Priority { get; set; }

        bool Write(object value, System.Type type);

        bool TryRead(System.Type type, ref object value);
    }
}
