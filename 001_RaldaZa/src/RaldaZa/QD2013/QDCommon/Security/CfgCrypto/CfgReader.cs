/*
 * Base reader whose GetReadStream returns null unless a subclass overrides it.
 */
using System.IO;

namespace RaldaZa.QD2013.QDCommon.Security.CfgCrypto
{
    public abstract class CfgReader : ICfgReader
    {
        public virtual Stream GetReadStream(string file)
        {
            return null;
        }
    }
}
