/*
 * Disposable class holding a readonly library path and an int status, plus a private delegate type
 * taking source and destination file names and returning int.
 */
using System;

namespace RaldaZa.Framework.Core.Security
{
    public class DeGcZjProjectDll : IDisposable
    {
        private readonly string _mLibraryPath;
        private int _mStatus;

        private delegate int ProcessFileDelegate(string aSourceFile, string aDestFile);
    }
}
