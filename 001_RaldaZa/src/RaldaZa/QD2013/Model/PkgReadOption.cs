/*
 * Options for reading a package: a callback per resource entry with a ref continue flag, and a
 * skip flag.
 */
using System;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model
{
    public class PkgReadOption
    {
        public delegate void ReadResEntryHandler(object resEntry, String name, String comment,ref bool isContinueDefalutReader);
        public ReadResEntryHandler Readhandler;
        public bool IsSkipRes;
    }
}
