/*
 * Three PkgProcessor variants. DefaultPkgProc keeps the base P and R, while PkgProc15 and
 * PkgProc15_2 override both with empty bodies, so none of them touches the stream passed in.
 */
using System.IO;
using System.Security.Cryptography;
using RaldaZa.QD2013.Model.ReadWrite.PkgCoders;

namespace RaldaZa.QD2013.Model.ReadWrite.PkgProc
{
    public class DefaultPkgProc : PkgProcessor
    {
    }

    public class PkgProc15 : PkgProcessor
    {
        public override void P(Stream s)
        {
        }

        public override void R(Stream s)
        {
        }
    }

    public class PkgProc15_2 : PkgProcessor
    {
        public override void P(Stream s)
        {
        }

        public override void R(Stream s)
        {
        }
    }
}
