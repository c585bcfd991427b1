/*
 * Node for a collection block, whose item count is decoded as a UInt32 from the start of the
 * block's data. Length and position values are computed once in the constructor and replace the
 * base ones.
 */
using RaldaZa.BinarySerializer.Infrastructure;

namespace RaldaZa.BinarySerializer.Viewer
{
    /// <summary>
    /// 集合类型数据块节点。
    /// </summary>
    public class CollectionBlockNode : BlockNode
    {
        /// <summary>
        /// Set only in the constructor, so the overridden properties never change after
        /// construction.
        /// </summary>
        private readonly int _count;
        private readonly uint _dataLength;
        private readonly uint _length;
        private readonly long _startPosition;
        private readonly long _endPosition;

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionBlockNode"/> class.
        /// </summary>
        /// <param name="blockInfo">The block information.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        internal CollectionBlockNode(DataBlockInfo blockInfo, string name, string type)
            : base(blockInfo, name, type)
        {
            byte[] data = blockInfo.DataBlock;
            // The count is decoded from the beginning of the block's data using the UInt32
            // serializer.
            var valueResult = SerializeHelper.TryDeserializeDataToType(data, KnownTypeSerializerId.UInt32);
            StreamDataValueInfo totalLength = (StreamDataValueInfo) valueResult.ObjectResult;
            // A failed decode leaves Count at 0.
            _count = valueResult.Result == ValidResultType.通过
                ? (int) totalLength.DataValue.Value
                : 0;
            // DataLength is the StreamCount of the decoded count value, not the block's own
            // DataLength.
            _dataLength = (uint) totalLength.StreamCount;
            // For example, BlockLength 20 and StreamCount 4 give Length 24; with a start of 100
            // this gives EndPosition 124, while the base EndPosition would give 120.
            _length = _dataLength + blockInfo.BlockLength;
            _startPosition = blockInfo.BlockStartPosition;
            _endPosition = _startPosition + _length;
        }

        /// <summary>
        /// 获取项数。
        /// </summary>
        [System.ComponentModel.DisplayName("项数")]
        [System.ComponentModel.Category("描述")]
        public int Count => _count;

        /// <summary>
        /// 获取数据长度。
        /// </summary>
        [System.ComponentModel.DisplayName("数据长度")]
        [System.ComponentModel.Category("数据块")]
        public override uint DataLength => _dataLength;

        /// <summary>
        /// 获取数据块长度。
        /// </summary>
        [System.ComponentModel.DisplayName("总长度")]
        [System.ComponentModel.Category("数据块")]
        public override uint Length => _length;

        /// <summary>
        /// 获取起始位置。
        /// </summary>
        [System.ComponentModel.Category("数据块")]
        [System.ComponentModel.DisplayName("起始位置")]
        public override long StartPosition => _startPosition;

        /// <summary>
        /// 获取终止位置。
        /// </summary>
        [System.ComponentModel.DisplayName("终止位置")]
        [System.ComponentModel.Category("数据块")]
        public override long EndPosition => _endPosition;
    }
}
