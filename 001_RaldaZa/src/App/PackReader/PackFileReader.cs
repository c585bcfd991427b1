using System;
using System.IO;
using System.Text;
using RaldaZa.Framework.Core.Security;
using RaldaZa.QD2013.Model;

namespace App.PackReader
{
	/// <summary>
	/// Reads a pack written by App.PackIO.PackWriter. A reader stands on a stream of data: the whole
	/// pack, or one entry's data (the readers Read hands out, which know the entry's name and comment;
	/// an entry that holds a pack of its own is read the same way). In xml form the whole data is one
	/// entry named "Frm".
	/// </summary>
	internal partial class PackFileReader : IPackReader
	{ 
		/// <summary>
		/// The stream the pack data is read from.
		/// </summary>
		private object stream;
		/// <summary>
		/// Header read from the pack stream.
		/// </summary>
		private object header;

		private readonly bool isXml;
		private readonly long start;
		private readonly string name;
		private readonly string comment;

		/// <summary>
		/// The header of the entry the reader stands on while walking the pack.
		/// </summary>
		private class EntryHeader
		{
			internal string Name;
			internal string Comment;
			internal DateTime Time;
			internal long DataStart;
			internal long Length;
			internal bool IsContinueDefalutReader;
		}

		/// <summary>
		/// A reader of the data from the stream's current position on.
		/// </summary>
		public PackFileReader(Stream stream, bool isXml)
		{
			this.stream = stream;
			this.isXml = isXml;
			this.start = stream.Position;
		}

		private PackFileReader(byte[] data, string name, string comment) : this(new MemoryStream(data), false)
		{
			this.name = name;
			this.comment = comment;
		}

		private Stream Data
		{
			get { return (Stream)stream; }
		}

		/// <summary>
		/// The entry's name; null for a reader of a whole pack.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		public string Comment
		{
			get { return comment; }
		}

		public Stream Stream
		{
			get { return Data; }
		}

		public long Position
		{
			get { return Data.Position - start; }
			set { Data.Position = start + value; }
		}

		public long Length
		{
			get { return Data.Length - start; }
		}

		public PkgReadOption.ReadResEntryHandler OnReadEntryHandler { get; set; }

		/// <summary>
		/// A new stream over a copy of the data, positioned at its start.
		/// </summary>
		public Stream GetStream()
		{
			return new MemoryStream(ReadRawBytes());
		}

		/// <summary>
		/// All the data, whatever the position.
		/// </summary>
		public byte[] ReadRawBytes()
		{
			long position = Data.Position;
			Data.Position = start;
			var bytes = new byte[Length];
			int read = 0;
			while (read < bytes.Length)
			{
				int count = Data.Read(bytes, read, bytes.Length - read);
				if (count <= 0)
					break;
				read += count;
			}
			Data.Position = position;
			return bytes;
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			return Data.Read(buffer, offset, count);
		}

		public short ReadInt16()
		{
			byte[] bytes = new byte[2];
			Data.Read(bytes, 0, 2);
			return BitConverter.ToInt16(bytes, 0);
		}

		/// <summary>
		/// All the data as UTF-8 text (PackWriter.WriteString).
		/// </summary>
		public string ReadString()
		{
			return Encoding.UTF8.GetString(ReadRawBytes());
		}

		/// <summary>
		/// Hands every entry from the current position on to action, each through its own reader;
		/// an entry that OnReadEntryHandler declines is skipped.
		/// </summary>
		public void Read(Action<string, string, IPackReader> action)
		{
			while (ReadToNextEntry())
			{
				var entry = (EntryHeader)header;
				if (!entry.IsContinueDefalutReader)
					continue;
				var bytes = new byte[entry.Length];
				Data.Position = entry.DataStart;
				int read = 0;
				while (read < bytes.Length)
				{
					int count = Data.Read(bytes, read, bytes.Length - read);
					if (count <= 0)
						throw new EndOfStreamException(entry.Name);
					read += count;
				}
				using (var reader = new PackFileReader(bytes, entry.Name, entry.Comment))
				{
					action(entry.Name, entry.Comment, reader);
				}
			}
		}

		/// <summary>
		/// Reads the header of the entry at the current position and offers the entry to
		/// OnReadEntryHandler.
		/// </summary>
		public void ParseEntry()
		{
			var entry = new EntryHeader { IsContinueDefalutReader = true };
			if (isXml)
			{
				entry.Name = "Frm";
				entry.Comment = "";
				entry.DataStart = Data.Position;
				entry.Length = Data.Length - Data.Position;
			}
			else
			{
				using (var reader = new BinaryReader(Data, Encoding.UTF8, true))
				{
					entry.Name = reader.ReadString();
					entry.Comment = reader.ReadString();
					entry.Time = DateTime.FromBinary(reader.ReadInt64());
					entry.Length = reader.ReadInt64();
				}
				entry.DataStart = Data.Position;
			}
			header = entry;
			OnReadEntryHandler?.Invoke(entry, entry.Name, entry.Comment, ref entry.IsContinueDefalutReader);
		}

		/// <summary>
		/// Moves past the current entry to the next one; false at the end of the data.
		/// </summary>
		public bool ReadToNextEntry()
		{
			var entry = header as EntryHeader;
			if (entry != null)
				Data.Position = entry.DataStart + entry.Length;
			if (Data.Position >= Data.Length)
			{
				header = null;
				return false;
			}
			ParseEntry();
			return true;
		}

		/// <summary>
		/// The data in a temporary file; returns its path.
		/// </summary>
		public string ExtractCacheFile()
		{
			string file = Path.GetTempFileName();
			File.WriteAllBytes(file, ReadRawBytes());
			return file;
		}

		/// <summary>
		/// The data in a temporary file, opened and positioned at its start; the caller disposes it.
		/// </summary>
		public Stream ExtractCacheStream()
		{
			return new FileStream(ExtractCacheFile(), FileMode.Open, FileAccess.ReadWrite, FileShare.Read, 4096, FileOptions.DeleteOnClose);
		}

		public Stream ExtractMemStream()
		{
			return GetStream();
		}

		public Stream ExtractStream()
		{
			return GetStream();
		}

		public void Dispose()
		{
			if (name != null)
				Data.Dispose();
		}
	}
}
