/*
 * ContainerStream subclass storing an int last percent and a ProgressChangedEventHandler delegate
 * hidden from the debugger.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace RaldaZa.Framework.Serialization
{
    public class ReadProgressStream : ContainerStream
    {
        private int _mLastPercent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private ProgressChangedEventHandler _mProgressChanged;
    }
}
