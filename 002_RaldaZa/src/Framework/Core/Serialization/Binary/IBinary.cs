/*
 * Extends IFormatterX with binary options: integer encoding, endianness, field sizes and ignored
 * member names. It also carries a list of IBinaryHandler objects and single-byte, byte-range and
 * size reads and writes, where WriteSize returns an int.
 */
using System.Collections.Generic;
using RaldaZa.Framework.Core.Serialization.Interface;

namespace RaldaZa.Framework.Core.Serialization.Binary
{
    public interface IBinary : IFormatterX
    {
        bool EncodeInt { get; set; }

        bool IsLittleEndian { get; set; }

        bool UseFieldSize { get; set; }

        ICollection<string> IgnoreMembers { get; set; }

        IList<IBinaryHandler> Handlers { get; }

        void Write(byte value);

        void Write(byte[] buffer, int offset, int count);

        int WriteSize(int size);

        byte ReadByte();

        byte[] ReadBytes(int count);

        int ReadSize();
    }
}
