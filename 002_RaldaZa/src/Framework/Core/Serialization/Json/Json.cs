/*
 * JSON formatter on FormatterBase implementing IJson. It keeps a private include flag and handler
 * list, both hidden from the debugger.
 */
using System.Collections.Generic;
using System.Diagnostics;
using RaldaZa.Framework.Core.Serialization.Interface;

namespace RaldaZa.Framework.Core.Serialization.Json
{
    public class Json : FormatterBase, IJson
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool _mInclude;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private IList<IJsonHandler> _mHandlers;
    }
}
