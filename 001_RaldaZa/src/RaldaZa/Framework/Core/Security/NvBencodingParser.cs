/*
 * Writes and reads the bencode dictionary at the head of an encrypted file. Writers call
 * MarkPacketStart ('d' plus the version key and value), then write the Encode bytes, then one
 * EndDictionary byte. ReadDictionary parses that back into a map of keys to strings or longs, and
 * IsPacketStart checks for the opening bytes without moving the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RaldaZa.Framework.Core.Security
{
    /// <summary>
    /// 文件头的 bencode 字典：BencodeUtils.MarkPacketStart 写出字典开始与版本，Encode 写出加密信息的键值，
    /// 随后一个 EndDictionary 结束字典；KeyHeader 读回。字符串为 "长度:UTF-8字节"，整数为 "i数e"。
    /// </summary>
    public static class NvBencodingParser
    {
        public static class NvBencodingMarker
        {
            public const byte StartDictionary = (byte)'d';
            /// <summary>
            /// EndDictionary and EndInteger share the byte 'e'; which one applies depends on
            /// whether a key or an integer digit is expected.
            /// </summary>
            public const byte EndDictionary = (byte)'e';
            public const byte StartInteger = (byte)'i';
            public const byte EndInteger = (byte)'e';
            public const byte StringSeparator = (byte)':';
        }

        /// <summary>
        /// 加密信息的键值(code、org、salt、type)，不含字典的开始与结束
        /// </summary>
        public static byte[] Encode(IRcCryptInfo cryptInfo)
        {
            // A null or other IRcCryptInfo gives an empty array because only RcCryptInfo fields
            // are written; null strings are written as "0:".
            var info = cryptInfo as RcCryptInfo;
            using (var stream = new MemoryStream())
            {
                if (info != null)
                {
                    WriteString(stream, "code");
                    WriteString(stream, info.RcCode ?? "");
                    WriteString(stream, "org");
                    WriteString(stream, info.RcOrg ?? "");
                    WriteString(stream, "salt");
                    WriteString(stream, info.RcSalt ?? "");
                    WriteString(stream, "type");
                    WriteInteger(stream, info.RcType);
                }
                return stream.ToArray();
            }
        }

        internal static void WriteString(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            // The length counts UTF-8 bytes, not characters, so "org" becomes "3:org" and a
            // character needing two bytes adds two to the length.
            byte[] length = Encoding.ASCII.GetBytes(bytes.Length + ":");
            stream.Write(length, 0, length.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        internal static void WriteInteger(Stream stream, long value)
        {
            // A value of -5 writes "i-5e".
            byte[] bytes = Encoding.ASCII.GetBytes("i" + value + "e");
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// 读一个字典(流在 StartDictionary 上)的键值，到 EndDictionary 为止；值为字符串或整数(long)
        /// </summary>
        internal static Dictionary<string, object> ReadDictionary(Stream stream)
        {
            if (stream.ReadByte() != NvBencodingMarker.StartDictionary)
                throw new InvalidDataException("bencode: no dictionary");
            var values = new Dictionary<string, object>();
            while (true)
            {
                int next = stream.ReadByte();
                if (next == NvBencodingMarker.EndDictionary)
                    return values;
                // Keys use the same string rule, and a later duplicate key overwrites the earlier
                // value; at end of stream ReadByte gives -1, which ReadString rejects as a bad
                // length.
                string key = ReadString(stream, next);
                int first = stream.ReadByte();
                if (first == NvBencodingMarker.StartInteger)
                    values[key] = ReadInteger(stream);
                else
                    values[key] = ReadString(stream, first);
            }
        }

        private static string ReadString(Stream stream, int first)
        {
            var length = new StringBuilder();
            int next = first;
            while (next != NvBencodingMarker.StringSeparator)
            {
                // The check runs before each digit is added, so at most ten digits pass; a
                // ten-digit length above int.MaxValue makes int.Parse throw OverflowException.
                if (next < '0' || next > '9' || length.Length > 9)
                    throw new InvalidDataException("bencode: bad string length");
                length.Append((char)next);
                next = stream.ReadByte();
            }
            var bytes = new byte[int.Parse(length.ToString())];
            // If this Read returns fewer bytes than the stated length, EndOfStreamException is
            // thrown.
            if (stream.Read(bytes, 0, bytes.Length) != bytes.Length)
                throw new EndOfStreamException();
            return Encoding.UTF8.GetString(bytes);
        }

        private static long ReadInteger(Stream stream)
        {
            var digits = new StringBuilder();
            int next;
            while ((next = stream.ReadByte()) != NvBencodingMarker.EndInteger)
            {
                // End of stream or more than 21 characters fails here; other stray characters are
                // left for long.Parse to reject, and "i42e" gives 42.
                if (next < 0 || digits.Length > 20)
                    throw new InvalidDataException("bencode: bad integer");
                digits.Append((char)next);
            }
            return long.Parse(digits.ToString());
        }
    }

    /// <summary>
    /// 加密文件的头
    /// </summary>
    public static class BencodeUtils
    {
        /// <summary>
        /// 写出头字典的开始与版本
        /// </summary>
        public static void MarkPacketStart(Stream stream, int version)
        {
            stream.WriteByte(NvBencodingParser.NvBencodingMarker.StartDictionary);
            NvBencodingParser.WriteString(stream, "version");
            NvBencodingParser.WriteInteger(stream, version);
        }

        /// <summary>
        /// 流的当前位置是否是 MarkPacketStart 写出的头；位置不变
        /// </summary>
        public static bool IsPacketStart(Stream stream)
        {
            // The stream must allow reading and setting Position; the finally block restores it
            // whether the check passes, fails or throws.
            long position = stream.Position;
            try
            {
                // The expected bytes "d7:version" are built with the same writer calls as
                // MarkPacketStart, so the two stay in step; the version number after them is not
                // checked.
                var mark = new MemoryStream();
                mark.WriteByte(NvBencodingParser.NvBencodingMarker.StartDictionary);
                NvBencodingParser.WriteString(mark, "version");
                byte[] expected = mark.ToArray();
                var actual = new byte[expected.Length];
                int read = stream.Read(actual, 0, actual.Length);
                if (read != expected.Length)
                    return false;
                for (int i = 0; i < expected.Length; i++)
                    if (actual[i] != expected[i])
                        return false;
                return true;
            }
            finally
            {
                stream.Position = position;
            }
        }
    }
}
