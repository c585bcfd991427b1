using System.IO;
using RaldaZa.QD2013.Model.ReadWrite;
using RaldaZa.QD2013.Model.ReadWrite.PkgProc;

namespace RaldaZa.Engine.Core
{
    /// <summary>
    /// The package encoder: the written package stream goes through the current package
    /// processor. The random source it is built with is kept for the processor's use.
    /// </summary>
    public class PkgEnc : IPkgEnc
    {
        private readonly object _randomSource;

        public PkgEnc(object randomSource)
        {
            this._randomSource = randomSource;
        }

        public void P(Stream s)
        {
            PkgProcessor.Current.P(s);
        }
    }

    /// <summary>
    /// The package decoder: a package stream goes through the current package processor before
    /// it is read.
    /// </summary>
    public class PkgDec : IPkgDec
    {
        public void R(Stream s)
        {
            PkgProcessor.Current.R(s);
        }
    }
}
