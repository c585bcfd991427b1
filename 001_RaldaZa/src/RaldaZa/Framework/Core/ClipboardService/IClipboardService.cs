using System;

namespace RaldaZa.Framework.Core.ClipboardService
{
    /// <summary>
    /// A clipboard: the Windows one or one kept in memory.
    /// </summary>
    public interface IClipboardService : IDisposable
    {
        bool SetData(object data, string datafmt);

        bool SetDataEx(object data, string datafmt, string info = null, string infoFormat = null);

        bool SetDataEx2(object data, string datafmt, string info = null, string infoFormat = null, string addInfo = null, string addInfoFormat = null);

        bool ContainsData(string format);

        object GetData(string format);

        void Clear();
    }
}
