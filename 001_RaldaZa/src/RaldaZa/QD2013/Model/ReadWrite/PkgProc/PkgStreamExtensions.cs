/*
 * Moves a stream's position to its end and returns its length; the stream must support seeking and
 * reporting its Length.
 */
using System.IO;
using System.Security.Cryptography;

namespace RaldaZa.QD2013.Model.ReadWrite.PkgProc
{
    public static class PkgStreamExtensions
    {
        public static long SeekPkgEnd(this Stream s)
        {
            s.Seek(0, SeekOrigin.End);
            var s1 = s.Length;
            s.Seek(s1 - 0, SeekOrigin.Begin);
            return s.Length;
        }
    }
}
