using System;
using System.IO;

namespace RaldaZa.Framework.Core.Zip.Zip
{
    /// <summary>
    /// One entry of a package: read from a ZipFile (then Extract unpacks it with its Password,
    /// or the file's when it has none) or made for a ZipOutputStream. The zip work is done by
    /// SharpZipLib.
    /// </summary>
    public class ZipEntry
    {
        internal readonly ICSharpCode.SharpZipLib.Zip.ZipEntry Inner;
        private readonly ZipFile _zipFile;
        private bool _isCrypted = true;

        public ZipEntry(string name)
        {
            Inner = new ICSharpCode.SharpZipLib.Zip.ZipEntry(name);
        }

        internal ZipEntry(ICSharpCode.SharpZipLib.Zip.ZipEntry inner, ZipFile zipFile)
        {
            Inner = inner;
            _zipFile = zipFile;
            _isCrypted = inner.IsCrypted;
        }

        public string Name
        {
            get { return Inner.Name; }
        }

        public string FileName
        {
            get { return Inner.Name; }
        }

        public string Comment
        {
            get { return Inner.Comment; }
            set { Inner.Comment = value; }
        }

        public long Size
        {
            get { return Inner.Size; }
            set { Inner.Size = value; }
        }

        public long Crc
        {
            get { return Inner.Crc; }
            set { Inner.Crc = value; }
        }

        public DateTime DateTime
        {
            get { return Inner.DateTime; }
            set { Inner.DateTime = value; }
        }

        public bool IsFile
        {
            get { return Inner.IsFile; }
        }

        /// <summary>
        /// Read: whether the entry is stored encrypted. Written: whether the stream's password
        /// is applied to it (true unless set otherwise).
        /// </summary>
        public bool IsCrypted
        {
            get { return _isCrypted; }
            set { _isCrypted = value; }
        }

        /// <summary>
        /// Kept with the entry for the writer's own use; not written into the zip's extra field.
        /// </summary>
        public byte[] ExtraData { get; set; }

        /// <summary>
        /// The password this entry is unpacked with; null takes the file's.
        /// </summary>
        public string Password { get; set; }

        public ICSharpCode.SharpZipLib.Zip.CompressionMethod CompressionMethod
        {
            get { return Inner.CompressionMethod; }
        }

        /// <summary>
        /// 0 for a stored entry; -1 (the deflater's default level) for a deflated one, as the zip
        /// does not record the level.
        /// </summary>
        public int CompressionLevel
        {
            get { return Inner.CompressionMethod == ICSharpCode.SharpZipLib.Zip.CompressionMethod.Stored ? 0 : -1; }
        }

        /// <summary>
        /// Unpacks the entry into target, from target's current position. A wrong or missing
        /// password or damaged data throws.
        /// </summary>
        public void Extract(Stream target)
        {
            if (_zipFile == null)
            {
                throw new InvalidOperationException("The entry " + Name + " belongs to no open zip file.");
            }
            using (Stream input = _zipFile.GetInputStream(this))
            {
                input.CopyTo(target);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
