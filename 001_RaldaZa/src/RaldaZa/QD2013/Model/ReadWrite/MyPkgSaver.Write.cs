using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Zip.Zip;
using System.IO;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    internal partial class MyPkgSaver
    {
        /// <summary>
        /// Writes the package: the writer puts its entries into a zip on stream, which stays
        /// open, and the package encoder then processes the written stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool SaveTo(IMyGWriter gWriter, Stream stream, PkgSaveOption option = null)
        {
            Guard.Assert(gWriter != null, "gWriter != null");
            Guard.Assert(stream != null, "stream != null");
            using (ZipOutputStream zipOutput = new ZipOutputStream(stream, true))
            {
                gWriter.WriteToEx(new ZipPackWriter(zipOutput));
            }
            this.GetPkgEnc().P(stream);
            return true;
        }
    }
}
