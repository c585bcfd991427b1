/*
 * Detects, reads and writes a packed file format, in which content is compressed with Deflate and
 * then AES-encrypted through CryptUtils using a key string built from CxHeader. GetCxType decrypts
 * the first four bytes and compares them with CxHeader to tell packed files from plain ones.
 * Reading a packed file decrypts first and then inflates; TryCodeFileCxFormat reverses this by
 * deflating, then encrypting, and overwriting the file. Every method resets the stream position
 * after detection, because GetCxType has already used up the first four bytes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Data.Common
{
    internal static class Cx2016File
    {
        /// <summary>
        /// Used both as the bytes expected after decryption and, through ToString, as the key
        /// string for every AES call here, so reading and writing agree.
        /// </summary>
        private static readonly byte[] CxHeader = new byte[] { 99, 120, 109, 108 };//CXML
        private enum CxType
        {
            None,
            CxFormat1
        }

        /// <summary>
        /// 两个字节数组的比较
        /// </summary>
        /// <param name="b1">字节数组A</param>
        /// <param name="b2">字节数组B</param>
        /// <returns></returns>
        private static int MemoryCompare2(byte[] b1, byte[] b2)
        {
            // Both arrays are sorted in place, so only which byte values appear is compared, not
            // their order.
            Array.Sort(b1);
            Array.Sort(b2);
            int result = b1.Length - b2.Length;
            if (result == 0)
            {
                int length = b1.Length;
                for (int index = 0; index < length; ++index)
                {
                    // Returns the difference at the first position where the sorted arrays differ.
                    result = (int)b1[index] - (int)b2[index];
                    if (result != 0)
                        return result;
                }
            }
            return 0;
        }

        /// <summary>
        /// 获取CX文件类型
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static CxType GetCxType(Stream stream)
        {
            // Reading moves the stream four bytes ahead, which is why callers set Position back to
            // 0.
            var buffer = new byte[4];
            if (stream.Read(buffer, 0, 4) != 4)
                return CxType.None;

            // Only the four header bytes are decrypted with the key derived from CxHeader.
            var readCxHeader = CryptUtils.AesDecrypt(new MemoryStream(buffer), CxHeader.ToString());
            byte[] buffer2 = new byte[4];
            if (readCxHeader.Read(buffer2, 0, 4) != 4)
                return CxType.None;

            if (MemoryCompare2(CxHeader, buffer2) == 0)
                return CxType.CxFormat1;

            return CxType.None;
        }

        /// <summary>
        /// 获取CX文件类型
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static CxType GetCxType(string fileName)
        {
            // A null or empty name counts as a plain file without touching the disk.
            if (string.IsNullOrEmpty(fileName))
                return CxType.None;

            using (var stream = File.OpenRead(fileName))
            {
                return GetCxType(stream);
            }
        }

        /// <summary>
        /// 判断是否本系统能打开的文件
        /// </summary>
        public static bool IsCxTypeFile(string fileName)
        {
            return GetCxType(fileName) != CxType.None;
        }

        public static Stream TryGetReadStream(string fileName)
        {
            // The result is always a seekable MemoryStream set to position 0, whether it holds the
            // raw bytes or the unpacked content.
            var result = new MemoryStream();
            using (FileStream fs = File.OpenRead(fileName))
            {
                var type = GetCxType(fs);
                switch (type)
                {
                    case CxType.None:
                        // A plain file is copied as-is from its first byte.
                        fs.Position = 0;
                        fs.CopyTo(result);
                        result.Position = 0;
                        return result;
                    case CxType.CxFormat1:
                        var bufferSize = 1024;
                        var readBuffer = new byte[bufferSize];
                        var count = 0;
                        fs.Position = 0;
                        // Decrypts first and inflates second, the reverse of the order
                        // TryCodeFileCxFormat uses to write.
                        using (var destStream = CryptUtils.AesDecrypt(fs, CxHeader.ToString()))
                        using (var deflateStream = new DeflateStream(destStream, CompressionMode.Decompress, false))
                        {
                            while ((count = deflateStream.Read(readBuffer, 0, bufferSize)) > 0)
                                result.Write(readBuffer, 0, count);
                            deflateStream.Close();
                        }
                        result.Position = 0;
                        return result;
            }
            }

            return null;
        }

        public static bool TryCodeFileCxFormat(string fileName)
        {
            using (FileStream fs = File.OpenRead(fileName))
            {
                var type = GetCxType(fs);
                switch (type)
                {
                    case CxType.None:
                        // Packs a plain file in place. The whole file is copied to memory first,
                        // so the original can be overwritten afterwards.
                        using (var result = new MemoryStream())
                        {
                            fs.Position = 0;
                            fs.CopyTo(result);
                            // The read handle is closed before File.WriteAllBytes writes back to
                            // the same path.
                            fs.Close();
                            result.Position = 0;
                            using (var fo = new MemoryStream())
                            {
                                // leaveOpen is true, so disposing the DeflateStream flushes the
                                // compressed data without closing fo.
                                using (var deflateStream = new DeflateStream(fo, CompressionMode.Compress, true))
                                {
                                    result.CopyTo(deflateStream);
                                }
                                // Rewinds fo so the read-mode encryptor starts from the first
                                // compressed byte.
                                fo.Position = 0;
                                using (var destStream = CryptUtils.AesEncrypt(fo, CxHeader.ToString()))
                                using (var encrypted = new MemoryStream())
                                {
                                    destStream.CopyTo(encrypted);
                                    File.WriteAllBytes(fileName, encrypted.ToArray());
                                    return true;
                                }
                            }
                        }
                    case CxType.CxFormat1:
                        // A file that is already packed is left untouched and false is returned.
                        return false;
                }
            }

            return false;
        }

        public static XElement TryLoadXmlFromFile(string fileName)
        {
            using (FileStream fs = File.OpenRead(fileName))
            {
                var type = GetCxType(fs);
                switch (type)
                {
                    case CxType.None:
                        fs.Close();
                        // A plain file is reloaded by name, so the four bytes GetCxType consumed
                        // are not missing from the XML.
                        return XElement.Load(fileName);
                    case CxType.CxFormat1:
                        {
                            fs.Position = 0;

                            using (var destStream = CryptUtils.AesDecrypt(fs, CxHeader.ToString()))
                            using (var deflateStream = new DeflateStream(destStream, CompressionMode.Decompress, false))
                            {
                                // The XML is parsed straight from the inflated, decrypted stream
                                // without writing a temporary file.
                                return XElement.Load(deflateStream);
                            }
                        }
                }
            }
            return null;
        }
    }
}
