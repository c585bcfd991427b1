/*
 * The base for package processors that act on a Stream through P and R, which do nothing by
 * default. Default and Current build a new instance on every read.
 */
using System.IO;

namespace RaldaZa.QD2013.Model.ReadWrite.PkgProc
{
    public abstract class PkgProcessor : IPkgEnc, IPkgDec
    {
        public static PkgProcessor Default
        {
            get
            {
                return new DefaultPkgProc();
            }
        }

        /// <summary>
        /// Current gives a PkgProc15, while Default gives a DefaultPkgProc.
        /// </summary>
        public static PkgProcessor Current
        {
            get
            {
                return new PkgProc15();
            }
        }

        public virtual void P(Stream s)
        {
        }

        public virtual void R(Stream s)
        {
        }
    }
}
