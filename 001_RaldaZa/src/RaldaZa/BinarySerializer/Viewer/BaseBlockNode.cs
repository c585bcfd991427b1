using RaldaZa.BinarySerializer.Infrastructure;
using cipQE7m4245wXcPfMHy;
using DirectFile;

namespace RaldaZa.BinarySerializer.Viewer
{
    /// <summary>
    /// 基本数据块节点。
    /// </summary>
    public class BaseBlockNode : BlockNode
    {
        private readonly object _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseBlockNode"/> class.
        /// </summary>
        /// <param name="blockInfo">The block information.</param>
        /// <param name="name">The name.</param>
        /// <param name="typeInfo">The type information.</param>
        internal BaseBlockNode(DataBlockInfo blockInfo, string name, A4nZGnmwo7itLwK6R5w typeInfo)
            : base(blockInfo, name, typeInfo)
        {
            // The value is decoded once, at construction, using the serializer id. ObjectResult is
            // kept whatever the result, so HasValue depends only on whether it is non-null.
            _value = SerializeHelper.TryDeserializeDataToType(blockInfo.DataBlock, typeInfo.Key).ObjectResult;
        }

        /// <summary>
        /// 获取值。
        /// </summary>
        public override object Value => _value;
    }
}
