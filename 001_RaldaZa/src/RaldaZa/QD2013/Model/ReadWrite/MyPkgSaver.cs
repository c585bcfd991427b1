/*
 * Saves an IMyGWriter to a path by creating the file and handing its stream to the stream overload
 * of SaveTo. GetPkgEnc builds a PkgEnc over a new RngCryptoRandomService.
 */
using System.IO;

using RaldaZa.Engine.Core;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Security;
using System.Security.Cryptography;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    internal partial class MyPkgSaver
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool SaveTo(IMyGWriter gWriter, string filePath, PkgSaveOption option = null)
        {
            Guard.Assert(gWriter != null, "gWriter != null");
            Guard.Assert(!string.IsNullOrEmpty(filePath), "!string.IsNullOrEmpty(filePath)");
            // FileInfo.Create makes or empties the file before the writer runs, so a failed save
            // leaves it empty or partly written. The stream is closed either way.
            using (Stream stream = new FileInfo(filePath).Create())
            {
                return this.SaveTo(gWriter, stream, option);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private IPkgEnc GetPkgEnc()
        {
            PkgCoderManage.Pk("123", "", true);
            return new PkgEnc(new RngCryptoRandomService());
        }
        internal class RndStr
        {
        }
        internal class RngCryptoRandomService
        {
            private static RNGCryptoServiceProvider _random;
        }
        internal class MyRngGen
        {
        }
    }
}
