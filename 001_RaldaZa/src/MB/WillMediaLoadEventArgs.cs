/*
 * Carries a media-load notification to handlers, giving the load info struct as stored and
 * decoding the native URL pointer into a managed string on every read of URL.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MB
{
    public class WillMediaLoadEventArgs : MiniblinkEventArgs
    {
        private IntPtr m_url;

        private wkeMediaLoadInfo m_info;

        public string URL
        {
            get
            {
                return PtrToUtf8String(m_url);
            }
        }

        public wkeMediaLoadInfo Info
        {
            get
            {
                return m_info;
            }
        }

        private static string PtrToUtf8String(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
            {
                return null;
            }
            // Counts bytes up to the first zero terminator, so bytes 41 42 00 give length 2, then
            // copies only those bytes and decodes them as UTF-8.
            int length = 0;
            while (Marshal.ReadByte(ptr, length) != 0)
            {
                length++;
            }
            byte[] bytes = new byte[length];
            Marshal.Copy(ptr, bytes, 0, length);
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
