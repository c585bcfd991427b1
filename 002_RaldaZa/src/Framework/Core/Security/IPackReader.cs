/*
 * Disposable reader over a package stream. It exposes name, position and length, and raw byte,
 * Int16 and string reads. It steps through entries with ParseEntry and ReadToNextEntry, takes an
 * entry callback handler, and offers extract methods that return a cache file path or a stream.
 */
namespace RaldaZa.Framework.Core.Security
{
    using System;
    using System.IO;
    using RaldaZa.QD2013.Model;

    public interface IPackReader : IDisposable
    {
        string Name { get; }

        Stream Stream { get; }

        long Position { get; set; }

        long Length { get; }

        PkgReadOption.ReadResEntryHandler OnReadEntryHandler { get; set; }

        Stream GetStream();

        byte[] ReadRawBytes();

        int Read(byte[] buffer, int offset, int count);

        short ReadInt16();

        string ReadString();

        void Read(Action<string, string, IPackReader> action);

        void ParseEntry();

        bool ReadToNextEntry();

        string ExtractCacheFile();

        Stream ExtractCacheStream();

        Stream ExtractMemStream();

        Stream ExtractStream();
    }
}
