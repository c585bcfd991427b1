/*
 * Static factory: GetPkgEnc builds a PkgEnc over a new MyPkgSaver.MyRngGen, and GetPkgDec returns
 * a new PkgDec.
 */
using RaldaZa.Engine.Core;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Core.Security;

namespace RaldaZa.QD2013.Model.ReadWrite
{
    public class PkgProcProvider
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IPkgEnc GetPkgEnc()
        {
            return new PkgEnc(new MyPkgSaver.MyRngGen());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IPkgDec GetPkgDec(string rjbs,string gcver)
        {
            PkgCoderManage.Pk("123", "");
            // Each call returns a new decoder, so no instance is shared.
            return new PkgDec();
        }
    }
}
