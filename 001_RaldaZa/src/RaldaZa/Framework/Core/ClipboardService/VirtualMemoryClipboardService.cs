/*
 * Keeps clipboard-style data in an in-process dictionary keyed by format string, so nothing
 * reaches the system clipboard. Each SetData call wipes all earlier entries before storing.
 * SetDataEx and SetDataEx2 chain through it and then add up to two extra format entries, so one
 * copy holds at most three formats. Reads return null or false for a null or absent format rather
 * than throwing.
 */
using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.Core.ClipboardService
{
    public class VirtualMemoryClipboardService : IClipboardService
    { 
        #region IDisposable 成员
        private bool disposedValue = false;
    
        #endregion

        /// <summary>
        /// Maps each format name to its stored object. Every setter and reader shares it, and Clear
        /// and Dispose empty it.
        /// </summary>
        Dictionary<string, object> _objects;

        public VirtualMemoryClipboardService()
        {
            _objects = new Dictionary<string, object>();
        }

        public bool SetData(object data, string datafmt)
        {
            if (datafmt == null)
            {
                return false;
            }
            // Clearing first makes each set replace the whole content, like a fresh copy, instead
            // of merging with formats stored earlier.
            _objects.Clear();
            _objects[datafmt] = data;
            return true;
        }

        public bool SetDataEx(object data, string datafmt, string info = null, string infoFormat = null)
        {
            if (!SetData(data, datafmt))
            {
                return false;
            }
            if (infoFormat != null)
            {
                // This runs after SetData so its clear cannot drop the entry. If infoFormat equals
                // datafmt, info overwrites data.
                _objects[infoFormat] = info;
            }
            return true;
        }

        public bool SetDataEx2(object data, string datafmt, string info = null, string infoFormat = null, string addInfo = null, string addInfoFormat = null)
        {
            if (!SetDataEx(data, datafmt, info, infoFormat))
            {
                return false;
            }
            if (addInfoFormat != null)
            {
                _objects[addInfoFormat] = addInfo;
            }
            return true;
        }

        public bool ContainsData(string format)
        {
            return format != null && _objects.ContainsKey(format);
        }

        public object GetData(string format)
        {
            object data;
            if (format == null || !_objects.TryGetValue(format, out data))
            {
                return null;
            }
            return data;
        }

        public void Clear()
        {
            _objects.Clear();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _objects.Clear();
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
