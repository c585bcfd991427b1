/*
 * Resolves readers from the base registry using keys prefixed with the process bitness.
 */
using System;

namespace RaldaZa.QD2013.QDCommon.Security.CfgCrypto
{
    public class DefaultCfgReaderProvider : CfgReaderProvider
    {
        public DefaultCfgReaderProvider():base()
        {

        }

        public override ICfgReader GetCfgReader(string name)
        {
            // A 32-bit process looks up only "x86::" + name and never falls back to the "::" key.
            if (Environment.Is64BitProcess == false)
                return base.GetReader("x86::" + name);

            // x64
            CfgReader r = base.GetReader("x64::" + name);
            // Example: for name "cfg" the lookup tries "x64::cfg", then "::cfg", and returns null
            // if neither exists.
            if (r == null) // 优先获取：x64，其次Any。
                r = base.GetReader("::" + name);

            return r;
        }
    }
}
