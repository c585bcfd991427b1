/*
 * Provides bit-field helpers for ushort and byte values, plus two compression round trips over
 * byte arrays. Bit positions count from the least significant bit, starting at 0. Compress and
 * Decompress use gzip from System.IO.Compression and must be used as a pair. CompressZlib and
 * DecompressZlib use SharpZipLib zip archives holding a single entry and must also be used as a
 * pair. Both sides set SharpZipLib's process-wide entry-name code page to 936.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.IO.Compression;

namespace RaldaZa.Framework.Core.Extension
{
    public static class BitHelper
    {
        public static ushort SetBit(this ushort value, int position, bool flag)
        {
            // Example: value 0b0101, position 1, flag true gives mask 0b0010 and result 0b0111;
            // flag false would clear bit 1 instead.
            ushort mask = (ushort)(1 << position);
            return (ushort)(flag ? (value | mask) : (value & ~mask));
        }

        public static ushort SetBits(this ushort value, int position, int length, ushort bits)
        {
            // A run of length ones is moved up to position, so everything outside the field
            // survives. Example: value 0xFFFF, position 4, length 4, bits 3 gives mask 0x00F0 and
            // result 0xFF3F.
            ushort mask = (ushort)((1 << length) - 1);
            mask <<= position;
            bits <<= position;
            return ((ushort)((value & ~mask) | bits));
        }

        public static byte SetBit(this byte value, int position, bool flag)
        {
            byte mask = (byte)(1 << position);
            return (byte)(flag ? (value | mask) : (value & ~mask));
        }

        public static bool GetBit(this ushort value, int position)
        {
            // Shifting right position times and testing bit 0 is the same as (value >> position) &
            // 1.
            while (position > 0)
            {
                value = (ushort)(value >> 1);
                position--;
            }
            return (value & 0x0001) == 0x0001;
        }

        public static ushort GetBits(this ushort value, int position, int length)
        {
            // position becomes a left-shift count that puts the field's top bit at bit 15. The
            // right shift by 16 - length then drops the lower bits. Example: 0xFF3F, position 4,
            // length 4 shifts left by 8 to 0x3F00 (truncated to 16 bits), then right by 12 to give
            // 3.
            position = 16 - length - position;
            Int16 t = (Int16)(value << position);
            return (ushort)((ushort)t >> (16 - length)); // Logical shifting fills the upper bits with zeros
        }

        public static bool GetBit(this byte value, int position)
        {
            while (position > 0)
            {
                value = (byte)(value >> 1);
                position--;
            }
            return (value & 0x01) == 0x01;
        }

        /// <summary>
        /// GZipStream压缩(无法跨平台兼容)
        /// </summary>
        /// <param name="inputBytes"></param>
        /// <returns></returns>
        public static byte[] Compress(this byte[] inputBytes)
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                // The gzip stream must be disposed before ToArray runs, so that its final block
                // and trailer are written into outputStream; hence this using ends first.
                using (GZipStream zipStream = new GZipStream(outputStream, CompressionMode.Compress))
                    zipStream.Write(inputBytes, 0, inputBytes.Length);
                return outputStream.ToArray();   //返回字节数组
            }
        }

        /// <summary>
        /// GZipStream解压无法跨平台兼容
        /// </summary>
        /// <param name="inputBytes"></param>
        /// <returns></returns>
        public static byte[] Decompress(this byte[] inputBytes)
        {
            using (MemoryStream inputStream = new MemoryStream(inputBytes))
            using (MemoryStream outputStream = new MemoryStream())
            using (GZipStream zipStream = new GZipStream(inputStream, CompressionMode.Decompress))
            {
                // The whole decompressed payload is buffered in memory before it is returned.
                zipStream.CopyTo(outputStream);
                return outputStream.ToArray();
            }
        }

        /// <summary>
        /// Zlib压缩
        /// </summary>
        /// <param name="inputBytes"></param>
        /// <returns></returns>
        public static byte[] CompressZlib(this byte[] inputBytes)
        {
            // The result is a zip archive with one entry named "data.zip" that holds the input
            // bytes, not a bare zlib stream.
            MemoryStream outputstream = new MemoryStream();
            // ZipStrings.CodePage is a SharpZipLib static, so this sets the entry-name code page for
            // every zip read or written in the process.
            ZipStrings.CodePage = 936;
            using (ZipOutputStream zipStream = new ZipOutputStream(outputstream))
            {
                MemoryStream ms = new MemoryStream(inputBytes);
                ZipEntry entry = new ZipEntry("data.zip");
                zipStream.PutNextEntry(entry);
                ms.CopyTo(zipStream);
                // Finish writes the entry trailer and central directory without closing
                // outputstream, which is still read below.
                zipStream.Finish();
                byte[] result = new byte[outputstream.Length];
                // Writing left the position at the end, so it is rewound before the archive bytes
                // are copied out.
                outputstream.Position = 0;
                outputstream.Read(result, 0, result.Length);
                return result;
            }
        }

        /// <summary>
        /// Zlib解压
        /// </summary>
        /// <param name="inputBytes"></param>
        /// <returns></returns>
        public static byte[] DecompressZlib(this byte[] inputBytes)
        {
            using (var inputStream = new MemoryStream(inputBytes))
            using (var outputStream = new MemoryStream())
            using (ZipInputStream zipStream = new ZipInputStream(inputStream))
            {
                // The code page is set before the first GetNextEntry call, so entry names are
                // decoded with it.
                ZipStrings.CodePage = 936;
                // The data of every entry is appended to one output. An archive from CompressZlib
                // has exactly one entry.
                while (zipStream.GetNextEntry() != null)
                {
                    zipStream.CopyTo(outputStream);
                }
                return outputStream.ToArray();
            }
        }
    }
}
