using System;
using System.Collections.Generic;
using System.IO;

namespace RaldaZa.BinarySerializer
{
    /// <summary>
    /// Reads serialized data block by block: positions, the block header fields and base values,
    /// written as <see cref="BinaryWriter"/> writes them (little-endian); type ids resolve through
    /// the type table of the data.
    /// </summary>
    internal class BinaryFileOperate
    {
        private readonly BinaryReader _reader;

        private readonly IDictionary<ushort, Type> _types;

        public BinaryFileOperate(Stream stream, IDictionary<ushort, Type> types)
        {
            _reader = new BinaryReader(stream);
            _types = types ?? new Dictionary<ushort, Type>();
        }

        public long GetPosition()
        {
            return _reader.BaseStream.Position;
        }

        public void Seek(long position)
        {
            _reader.BaseStream.Seek(position, SeekOrigin.Begin);
        }

        public byte ReadByte()
        {
            return _reader.ReadByte();
        }

        public ushort ReadUInt16()
        {
            return _reader.ReadUInt16();
        }

        public int ReadInt32()
        {
            return _reader.ReadInt32();
        }

        /// <summary>
        /// The type the data's type table gives the id; null for an id it lacks.
        /// </summary>
        public Type GetTypeById(ushort typeId)
        {
            Type type;
            return _types.TryGetValue(typeId, out type) ? type : null;
        }

        /// <summary>
        /// Reads one value of a base type.
        /// </summary>
        public object ReadBaseValue(TypeCode typeCode)
        {
            switch (typeCode)
            {
                case TypeCode.Boolean: return _reader.ReadBoolean();
                case TypeCode.Char: return _reader.ReadChar();
                case TypeCode.SByte: return _reader.ReadSByte();
                case TypeCode.Byte: return _reader.ReadByte();
                case TypeCode.Int16: return _reader.ReadInt16();
                case TypeCode.UInt16: return _reader.ReadUInt16();
                case TypeCode.Int32: return _reader.ReadInt32();
                case TypeCode.UInt32: return _reader.ReadUInt32();
                case TypeCode.Int64: return _reader.ReadInt64();
                case TypeCode.UInt64: return _reader.ReadUInt64();
                case TypeCode.Single: return _reader.ReadSingle();
                case TypeCode.Double: return _reader.ReadDouble();
                case TypeCode.Decimal: return _reader.ReadDecimal();
                case TypeCode.DateTime: return DateTime.FromBinary(_reader.ReadInt64());
                case TypeCode.String: return _reader.ReadString();
                case TypeCode.Empty:
                case TypeCode.DBNull: return null;
            }
            throw new NotSupportedException("Not a base type: " + typeCode);
        }
    }
}
