using System;
using System.IO;
using System.Text;
using RaldaZa.Framework.Core.Security;
using RaldaZa.Framework.Core;

namespace App.PackIO
{
	/// <summary>
	/// Writes a pack: a row of named entries, each [name][comment][time][length][data] (BinaryWriter
	/// forms: strings length-prefixed UTF-8, integers little-endian); PackFileReader reads it back. In
	/// xml form (the target already holds xml) the entries' data is written as it is, without the frame.
	/// </summary>
	internal partial class PackWriter : IPackWriter
	{ 
		/// <summary>
		/// The name of the entry that holds the file's information text (upper case, as readers
		/// compare upper-cased names).
		/// </summary>
		public const string Str_FileInfo = "FILEINFO";

		/// <summary>
		/// The stream the pack data is written to.
		/// </summary>
		private object stream;
		/// <summary>
		/// Static field, so every PackWriter instance shares one timestamp.
		/// </summary>
		private static DateTime timestamp;

		private readonly bool isXml;

		static PackWriter()
		{
			timestamp = DateTime.Now;
		}

		public PackWriter(Stream stream, bool isXml)
		{
			this.stream = stream;
			this.isXml = isXml;
		}

		public Stream BaseStream
		{
			get { return (Stream)stream; }
		}

		/// <summary>
		/// The plain pack has no cipher: isCrypted changes nothing here.
		/// </summary>
		public void Write(string name, string comment, string file, bool isCrypted = true)
		{
			using (FileStream fileStream = File.OpenRead(file))
			{
				Write(name, comment, fileStream, isCrypted);
			}
		}

		/// <summary>
		/// Writes the source from its current position to its end.
		/// </summary>
		public void Write(string name, string comment, Stream source, bool isCrypted = true)
		{
			using (var data = new MemoryStream())
			{
				source.CopyTo(data);
				WriteEntry(name, comment, data.ToArray());
			}
		}

		public void Write(string name, string comment, Action<Stream> writeAction, bool isCrypted = true)
		{
			using (var data = new MemoryStream())
			{
				writeAction(data);
				WriteEntry(name, comment, data.ToArray());
			}
		}

		/// <summary>
		/// An entry holding the text as UTF-8 (IPackReader.ReadString reads it back).
		/// </summary>
		public void WriteString(string name, string text)
		{
			WriteEntry(name, "", Encoding.UTF8.GetBytes(text ?? ""));
		}

		protected virtual void WriteEntry(string name, string comment, byte[] data)
		{
			Stream target = BaseStream;
			if (!isXml)
			{
				using (var writer = new BinaryWriter(target, Encoding.UTF8, true))
				{
					writer.Write(name ?? "");
					writer.Write(comment ?? "");
					writer.Write(timestamp.ToBinary());
					writer.Write((long)data.Length);
				}
			}
			target.Write(data, 0, data.Length);
		}
	}

	/// <summary>
	/// A PackWriter that also keeps a list of the entries it wrote (name and comment) as an xml document.
	/// </summary>
	internal class XApiPackWriter : PackWriter
	{
		public XApiPackWriter(Stream stream, bool isXml) : base(stream, isXml)
		{
			XmlDocument = new System.Xml.Linq.XDocument(new System.Xml.Linq.XElement("entries"));
		}

		public System.Xml.Linq.XDocument XmlDocument { get; private set; }

		protected override void WriteEntry(string name, string comment, byte[] data)
		{
			base.WriteEntry(name, comment, data);
			XmlDocument.Root.Add(new System.Xml.Linq.XElement("entry", new System.Xml.Linq.XAttribute("name", name ?? ""),
				new System.Xml.Linq.XAttribute("comment", comment ?? ""), new System.Xml.Linq.XAttribute("length", data.Length)));
		}
	}
}
