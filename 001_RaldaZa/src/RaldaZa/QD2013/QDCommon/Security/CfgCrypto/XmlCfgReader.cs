/*
 * Reader that opens the named file as a read-only stream.
 */
using System.IO;

namespace RaldaZa.QD2013.QDCommon.Security.CfgCrypto
{
    public class XmlCfgReader : CfgReader
    {
        public override Stream GetReadStream(string file)
        {
            return File.OpenRead(file);
        }
    }
}
