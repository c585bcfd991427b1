using System;

namespace RaldaZa.BinarySerializer.Infrastructure
{
    /// <summary>
    /// How the serialized data is encrypted.
    /// </summary>
    public enum EncryptType
    {
        NoEncrypt,
    }

    /// <summary>
    /// Which parts of the serialized data are encrypted.
    /// </summary>
    public class EncryptContent
    {
    }

    /// <summary>
    /// When the dictionary compression of repeated values is used.
    /// </summary>
    public enum DictionaryCompressMode
    {
        Auto,
    }

    /// <summary>
    /// What the dictionary compression is keyed on.
    /// </summary>
    public enum DictionaryCompressType
    {
        Class,
    }

    /// <summary>
    /// Where a data block stands in its file.
    /// </summary>
    public enum BlockPositionType
    {
        Normal,
    }

    /// <summary>
    /// The hook called when an object is given its owner (QObject.SetOwner): SetHandler, when set,
    /// is called with the owner and the object.
    /// </summary>
    public class SetOwner
    {
        public static Action<object, object> SetHandler;
    }

    /// <summary>
    /// Gives the dictionary compression table whose MD5 the data names.
    /// </summary>
    public delegate byte[] GetDictionaryCompressTableData(string compressTableMd5);

    /// <summary>
    /// Gives the predefined self-describing part to use instead of the one in the data.
    /// </summary>
    public delegate byte[] GetPredefineSelfDescribeData();

    /// <summary>
    /// Constants of the serialized type description.
    /// </summary>
    internal static class BinaryTypeDescriberConstant
    {
        /// <summary>
        /// The format version written and read; the same as <see cref="BinarySerializer.Version"/>.
        /// </summary>
        public const ushort Version = 0x0006;
    }
}
