using System.IO;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Conversions of project data of older versions.
    /// </summary>
    public static partial class GlobalFuncs
    {
        /// <summary>
        /// The project file of the old XML format held in stream as a document of the current
        /// version: a new stream with the whole file, from its start, positioned at its start. The
        /// old XML is the form the current reader (QObject.ReadFrom) reads, so its content is
        /// carried over as it is. stream is left where it was.
        /// </summary>
        public static Stream CovertJjXml2V32014Doc(Stream stream)
        {
            long position = stream.Position;
            var result = new MemoryStream();
            stream.Position = 0;
            stream.CopyTo(result);
            stream.Position = position;
            result.Position = 0;
            return result;
        }
    }
}
