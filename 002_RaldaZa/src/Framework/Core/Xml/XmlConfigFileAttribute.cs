/*
 * Attribute for classes only, at most once per class. It carries a file name and an int interval,
 * both hidden from the debugger.
 */
using System;
using System.Diagnostics;

namespace RaldaZa.Framework.Core.Xml
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class XmlConfigFileAttribute : Attribute
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int _mInterval;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string _mFileName;
    }
}
