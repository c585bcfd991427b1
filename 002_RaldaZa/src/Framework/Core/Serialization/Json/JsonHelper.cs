using System.Diagnostics;

namespace RaldaZa.Framework.Core.Serialization.Json
{
    public static class JsonHelper
    {
        /// <summary>
        /// This is static, so one serializer is shared by the whole process.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static IJsonHost _mSerializer;
    }
}
