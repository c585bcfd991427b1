/*
 * Disposable helper over a file that holds a MatCache, an IMaterialData and a disposed flag.
 */
using System;

namespace RaldaZa.QD2013.QDCommon
{
    public class PpjHelper : IDisposable
    {
        private string fileName;
        private MatCache matCache;
        private IMaterialData materialData;

        private bool disposed;
        internal static PpjHelper instance;
    }
}
