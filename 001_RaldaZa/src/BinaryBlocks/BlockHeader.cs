/*
 * Describes one binary block as a fixed record: an owner, positions and offsets, an index, two
 * flags, a length, a position type, a type code, a version and typed readers, all readonly after
 * construction.
 */
using RaldaZa.BinarySerializer.Infrastructure;
using DelegateCache;

namespace BinaryBlocks
{
    class BlockHeader
    {
        private readonly object owner;

        private readonly long position;

        private readonly int blockIndex;

        private readonly long startOffset;

        private readonly long endOffset;

        private readonly bool firstFlag;

        private readonly bool secondFlag;

        private readonly uint blockLength;

        private readonly BlockPositionType positionType;

        private readonly byte typeCode;

        private readonly long dataOffset;

        private readonly ushort version;

        private readonly TypedReaders readers;

        internal uint Length { get; }
    }
}
