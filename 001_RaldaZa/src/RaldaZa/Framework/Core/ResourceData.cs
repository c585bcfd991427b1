using System;
using System.IO;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// Reads the head of a resource or package stream from its current position: single bytes
    /// and little-endian words, and whether the content is XML text.
    /// </summary>
    public class ResourceData
    {
        private readonly Stream _stream;

        public ResourceData(Stream stream)
        {
            this._stream = stream;
        }

        /// <summary>
        /// True when nothing is left to read.
        /// </summary>
        public bool Eof
        {
            get { return this._stream.Position >= this._stream.Length; }
        }

        /// <summary>
        /// True when the content ahead starts, after an optional byte order mark and white space,
        /// with '&lt;'. The read position is left where it was.
        /// </summary>
        public bool IsXmlFomat
        {
            get
            {
                long start = this._stream.Position;
                try
                {
                    byte[] head = new byte[64];
                    int count = this._stream.Read(head, 0, head.Length);
                    int i = 0;
                    if (count >= 3 && head[0] == 0xEF && head[1] == 0xBB && head[2] == 0xBF)
                    {
                        i = 3;
                    }
                    else if (count >= 2 && ((head[0] == 0xFF && head[1] == 0xFE) || (head[0] == 0xFE && head[1] == 0xFF)))
                    {
                        i = 2;
                    }
                    for (; i < count; i++)
                    {
                        byte b = head[i];
                        if (b == 0 || b == ' ' || b == '\t' || b == '\r' || b == '\n')
                        {
                            continue;
                        }
                        return b == '<';
                    }
                    return false;
                }
                finally
                {
                    this._stream.Position = start;
                }
            }
        }

        /// <summary>
        /// The next byte; EndOfStreamException at the end.
        /// </summary>
        public byte GetByte()
        {
            int b = this._stream.ReadByte();
            if (b < 0)
            {
                throw new EndOfStreamException();
            }
            return (byte)b;
        }

        /// <summary>
        /// The next two bytes as a little-endian word: "PK" gives 0x4b50.
        /// </summary>
        public ushort GetUInt16()
        {
            byte low = this.GetByte();
            byte high = this.GetByte();
            return (ushort)(low | (high << 8));
        }
    }
}
