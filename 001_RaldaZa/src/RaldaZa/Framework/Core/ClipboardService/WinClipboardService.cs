/*
 * Wraps the Windows Forms system clipboard behind the same interface and turns any exception into
 * a false, null or silent return. IsCanUse reports whether the calling thread is a single-threaded
 * apartment, which Windows Forms clipboard calls require, so callers can choose between this
 * service and an in-memory one. SetDataEx and SetDataEx2 build one DataObject that holds the main
 * format plus the optional extra formats, then place it in a single call, so all of those formats
 * appear together.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core.ClipboardService
{
    public class WinClipboardService : IClipboardService
    {
        public WinClipboardService()
        {
        }

        public static bool IsCanUse()
        {
            return Thread.CurrentThread.GetApartmentState() == ApartmentState.STA;
        }

        #region IClipboardService 成员

        public bool SetData(object data, string datafmt)
        {
            try
            {
                // This replaces whatever the system clipboard held. Any failure, such as a non-STA
                // thread or a clipboard locked by another process, yields false.
                Clipboard.SetData(datafmt, data);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SetDataEx(object data, string datafmt, string info = null, string infoFormat = null)
        {
            try
            {
                DataObject dataObject = new DataObject();
                dataObject.SetData(datafmt, data);
                if (infoFormat != null)
                {
                    dataObject.SetData(infoFormat, info);
                }
                // Passing true asks the clipboard to keep the data after this application exits.
                Clipboard.SetDataObject(dataObject, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SetDataEx2(object data, string datafmt, string info = null, string infoFormat = null, string addInfo = null, string addInfoFormat = null)
        {
            try
            {
                DataObject dataObject = new DataObject();
                dataObject.SetData(datafmt, data);
                if (infoFormat != null)
                {
                    dataObject.SetData(infoFormat, info);
                }
                if (addInfoFormat != null)
                {
                    dataObject.SetData(addInfoFormat, addInfo);
                }
                Clipboard.SetDataObject(dataObject, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public bool ContainsData(string format)
        {
            try
            {
                // Any exception from clipboard access is reported as no data.
                return Clipboard.ContainsData(format);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public object GetData(string format)
        {
            try
            {
                return Clipboard.GetData(format);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Clear()
        {
            try
            {
                Clipboard.Clear();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// There is nothing to release, because the service holds no state of its own.
        /// </summary>
        public void Dispose()
        {
      
        }

        #endregion
    }
}
