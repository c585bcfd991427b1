using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// Reads objects that older versions kept in GZip-compressed files of .NET binary
    /// serialization (e.g. the property Hashtable GcPropList.ReadFormXml reads).
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// The object stored in the file; null when the file does not exist.
        /// </summary>
        public static object ReadFromCompressedFile(string file)
        {
            if (!File.Exists(file))
                return null;
            using (var stream = File.OpenRead(file))
            using (var zipStream = new GZipStream(stream, CompressionMode.Decompress))
            {
                return new BinaryFormatter().Deserialize(zipStream);
            }
        }
    }
}
