using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RaldaZa.BinarySerializer.Infrastructure;
using cipQE7m4245wXcPfMHy;
using DirectFile;

namespace RaldaZa.BinarySerializer.Viewer
{
    /// <summary>
    /// 数据块树节点。
    /// </summary>
    public class BlockNode
    {
        /// <summary>
        /// The owning tree reads the block's positions and lengths from this when it decodes child
        /// blocks.
        /// </summary>
        private DataBlockInfo _blockInfo;
        private string _dataTypeString;
        private string _name;

        /// <summary>
        /// This is a read-only view over _nodes2, so children added later show up here without
        /// rebuilding it.
        /// </summary>
        private readonly ReadOnlyCollection<BlockNode> _nodes;

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockNode"/> class.
        /// </summary>
        /// <param name="blockInfo">The block information.</param>
        /// <param name="name">The name.</param>
        /// <param name="baseType">The type.</param>
        internal BlockNode(DataBlockInfo blockInfo, string name, Type baseType) : this(blockInfo, name, baseType.ToString())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockNode"/> class.
        /// </summary>
        /// <param name="blockInfo">The block information.</param>
        /// <param name="name">The name.</param>
        /// <param name="typeInfo">The type information.</param>
        internal BlockNode(DataBlockInfo blockInfo, string name, A4nZGnmwo7itLwK6R5w typeInfo)
            : this(blockInfo, name, typeInfo.Value)
        {
            // Only this constructor sets SerializerId. Nodes built from a Type or a plain type
            // string leave it null.
            SerializerId = typeInfo.Key;
        }

        /// <summary>
        /// This is the only mutable child list. Only AddChildNode writes to it.
        /// </summary>
        private readonly List<BlockNode> _nodes2;

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockNode" /> class.
        /// </summary>
        /// <param name="blockInfo">The block information.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        protected internal BlockNode(DataBlockInfo blockInfo, string name, string type)
        {
            _blockInfo = blockInfo;
            _name = name;
            _dataTypeString = type;

            // The list must exist before it is wrapped. AsReadOnly wraps it rather than copying
            // it, so Nodes always reflects the current children.
            _nodes2 = new List<BlockNode>();
            _nodes = _nodes2.AsReadOnly();
        }

        /// <summary>
        /// Adds the child node.
        /// </summary>
        /// <param name="nodeChild">The node child.</param>
        protected internal void AddChildNode(BlockNode nodeChild)
        {
            // There is no null or duplicate check, and children keep the order in which they were
            // added.
            _nodes2.Add(nodeChild);
        }

        /// <summary>
        /// 获取数据块信息。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DataBlockInfo DataBlockInfo => _blockInfo;

        /// <summary>
        /// 获取数据长度。
        /// </summary>
        [System.ComponentModel.DisplayName("数据长度")]
        [System.ComponentModel.Category("数据块")]
        public virtual uint DataLength => _blockInfo.DataLength;

        /// <summary>
        /// 获取数据块长度。
        /// </summary>
        [System.ComponentModel.DisplayName("总长度")]
        [System.ComponentModel.Category("数据块")]
        public virtual uint Length => _blockInfo.BlockLength;

        /// <summary>
        /// 获取名称。
        /// </summary>
        [System.ComponentModel.Category("描述")]
        [System.ComponentModel.DisplayName("名称")]
        public string Name => _name;

        /// <summary>
        /// 获取子节点集合。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ReadOnlyCollection<BlockNode> Nodes => _nodes;

        /// <summary>
        /// 获取序列化类型标识。
        /// </summary>
        [System.ComponentModel.Category("描述")]
        [System.ComponentModel.DisplayName("序列化类型")]
        public string SerializerId { get; }

        /// <summary>
        /// 获取起始位置。
        /// </summary>
        [System.ComponentModel.DisplayName("起始位置")]
        [System.ComponentModel.Category("数据块")]
        public virtual long StartPosition => _blockInfo.BlockStartPosition;

        /// <summary>
        /// 获取终止位置。
        /// </summary>
        [System.ComponentModel.Category("数据块")]
        [System.ComponentModel.DisplayName("终止位置")]
        public virtual long EndPosition => _blockInfo.BlockStartPosition + _blockInfo.BlockLength;

        /// <summary>
        /// 获取类型。
        /// </summary>
        [System.ComponentModel.DisplayName("类型")]
        [System.ComponentModel.Category("描述")]
        public string Type => _dataTypeString;

        /// <summary>
        /// 获取一个值，指示是否有值。
        /// </summary>
        [System.ComponentModel.DisplayName("有值")]
        [System.ComponentModel.Category("数据值")]
        public bool HasValue => Value != null;

        /// <summary>
        /// 获取值。
        /// </summary>
        [System.ComponentModel.Category("数据值")]
        [System.ComponentModel.DisplayName("值")]
        public virtual object Value => null;

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString() => Name;
    }
}
