/*
 * Describes one block read from a serialized binary stream through BinaryFileOperate: where it
 * starts, where its data begins, where it ends, its type id and, for base types, the decoded
 * value. The base-type constructor reads the value itself with no header. The compound constructor
 * reads only a header (serializer id, type id, item count), which leaves the reader just after
 * that header so the caller can go on to read the items. Both constructors read from the reader's
 * current position and advance it, so the stream must already sit at the block when either is
 * called. The Go* methods later seek that same shared reader back to the recorded offsets.
 */
using System;
using RaldaZa.BinarySerializer.IO;

namespace RaldaZa.BinarySerializer
{
    /// <summary>
    /// 数据块信息
    /// </summary>
    public class DataBlockInfo
    {
        /// <summary>
        /// 版本
        /// </summary>
        private readonly object _version;
        /// <summary>
        /// 数据长度
        /// </summary>
        private readonly uint _dataLength;
        /// <summary>
        /// 设置位置
        /// </summary>
        private readonly int _setPosition;
        /// <summary>
        /// 空类型数据
        /// </summary>
        private readonly static byte[] _emptyData = new byte[0];
        /// <summary>
        /// 开始位置
        /// </summary>
        private readonly long _startPosition;
        /// <summary>
        /// 末尾位置
        /// </summary>
        private readonly long _endPosition;
        /// <summary>
        /// 集合类型标记
        /// </summary>
        private readonly bool _isCollection;
        /// <summary>
        /// 是否是基础类型
        /// </summary>
        private readonly bool _isBaseTyep;
        /// <summary>
        /// 项个数
        /// </summary>
        private readonly uint _itemCount;
        /// <summary>
        /// 定位类型
        /// </summary>
        private readonly Infrastructure.BlockPositionType _positionType;
        /// <summary>
        /// 序列化对象编号
        /// </summary>
        private readonly byte _serializerId;
        /// <summary>
        /// 实例的生产时间
        /// </summary>
        private readonly long _generateTimeTicks;
        /// <summary>
        /// 实例对象类型编号
        /// </summary>
        private readonly ushort _typeId;
        /// <summary>
        /// 文件操作实体
        /// </summary>
        private readonly BinaryFileOperate _fileOperate;
        /// <summary>
        /// 数据长度
        /// </summary>
        public uint DataLength { get; private set; }
        /// <summary>
        /// 数据开始位置
        /// </summary>
        public long DataStartPosition { get; private set; }
        /// <summary>
        /// 末尾位置
        /// </summary>
        public long EndPosition { get; private set; }
        /// <summary>
        /// 是否是存在的数据
        /// </summary>
        public bool HasValue { get; private set; }
        /// <summary>
        /// 是否是基础类型
        /// </summary>
        public bool IsBaseTyep { get; private set; }
        /// <summary>
        /// 复合类型项个数
        /// </summary>
        public int ItemCount { get; private set; }
        /// <summary>
        /// 长度
        /// </summary>
        public uint Length { get; private set; }
        /// <summary>
        /// 设置类型
        /// </summary>
        public Infrastructure.BlockPositionType PositionType { get; private set; }
        /// <summary>
        /// 序列化对象编号
        /// </summary>
        public byte SerializerId { get; private set; }
        /// <summary>
        /// 开始位置
        /// </summary>
        public long StartPosition { get; private set; }
        /// <summary>
        /// 类型编号
        /// </summary>
        public ushort TypeId { get; private set; }
        /// <summary>
        /// 数据块值
        /// </summary>
        public object Value { get; private set; }
        /// <summary>
        /// 文件操作实体
        /// </summary>
        internal BinaryFileOperate Reader
        {
            // Hands out the same BinaryFileOperate the constructor read from, so callers continue
            // reading from wherever this block left it.
            get { return this._fileOperate; }
        }
        /// <summary>
        /// 跳转到开始地址
        /// </summary>
        public void GoToStartPosition()
        {
            // Moves the shared reader back so the block can be reread from its first byte,
            // including any header.
            this._fileOperate.Seek(this.StartPosition);
        }
        /// <summary>
        /// 跳转到结束位置
        /// </summary>
        public void GotoEndPosition()
        {
            // For a compound block this lands just past the header, not past the items, because
            // EndPosition is recorded before any item is read.
            this._fileOperate.Seek(this.EndPosition);
        }
        /// <summary>
        /// 跳转到数据对象的开始位置
        /// </summary>
        public void GoToDataStartPosition()
        {
            // An empty block whose data offset equals its start is skipped by seeking to its end;
            // otherwise the reader goes to the first data byte, which for a compound block is the
            // byte right after the serializer id.
            if (this.HasValue == false && this.StartPosition == this.DataStartPosition)
                this._fileOperate.Seek(this.EndPosition);
            else this._fileOperate.Seek(this.DataStartPosition);
        }
        public override string ToString()
        {
            // Debug summary only; Value, ItemCount and SerializerId are not included.
            return string.Format("TypeId: {0}, Length: {1}, DataStartPosition: {2}, EndPosition: {3}", TypeId, Length, DataStartPosition, EndPosition);
        }
        /// <summary>
        /// 初始化基本类型的数据块信息
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="baseType"></param>
        internal DataBlockInfo(BinaryFileOperate reader, Type baseType)
        {
            this._fileOperate = reader;
            this.StartPosition = reader.GetPosition();
            // Base values carry no header, so the data starts exactly where the block starts.
            this.DataStartPosition = this.StartPosition;
            this.HasValue = true;
            // The TypeCode enum value doubles as the type id, so base-type ids follow the TypeCode
            // numbering instead of coming from the reader's type table.
            this.TypeId = (ushort)Type.GetTypeCode(baseType);
            // Reading the value advances the reader past it, so the position taken on the next
            // line marks the block end.
            this.Value = reader.ReadBaseValue(Type.GetTypeCode(baseType));
            this.SetEndPosition(reader.GetPosition());
        }
        /// <summary>
        /// 初始化复合类型的数据块信息
        /// </summary>
        /// <param name="reader"></param>
        internal DataBlockInfo(BinaryFileOperate reader)
        {
            this._fileOperate = reader;
            this.StartPosition = this._fileOperate.GetPosition();
            // A serializer id of 0 marks a null block made of this single byte.
            this.SerializerId = this._fileOperate.ReadByte();
            this.HasValue = this.SerializerId != 0;
            if (!this.HasValue)
            {
                // Null block: it ends one byte after its start, giving Length 1, and no header
                // fields are read.
                this.SetEndPosition(this.StartPosition + 1);
                return;
            }
            else this.DataStartPosition = this.StartPosition + 1;
            // After the id, the header order is type id and then item count; reading them in any
            // other order would misparse this and every following block.
            this.TypeId = this._fileOperate.ReadUInt16();
            var type = this._fileOperate.GetTypeById(this.TypeId);
            this.ItemCount = this._fileOperate.ReadInt32();
            // The end is taken right after the header, so Length counts only header bytes; for
            // example, a start of 100 and a position of 107 after reading give Length 7.
            this.SetEndPosition(this._fileOperate.GetPosition());
        }
        /// <summary>
        /// 设置末尾位置
        /// </summary>
        /// <param name="a"></param>
        private void SetEndPosition(long a)
        {
            // Length is derived from StartPosition, so StartPosition must be assigned before this
            // call; both constructors do that first.
            this.EndPosition = a;
            this.Length = (uint)(this.EndPosition - this.StartPosition);
        }
    }
}
