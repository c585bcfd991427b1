/*
 * Exposes a native other-load notification to handlers, keeping the load type in its own field and
 * reading size, frame and the request-info pointer from a stored callback info struct.
 */
using System;
using System.Runtime.InteropServices;

namespace MB
{
    public class OtherLoadEventArgs : MiniblinkEventArgs
    {
        private wkeTempCallbackInfo m_info;

        private readonly wkeOtherLoadType m_loadType;

        public wkeOtherLoadType LoadType
        {
            get
            {
                return this.m_loadType;
            }
        }

        public int Size
        {
            get
            {
                return m_info.size;
            }
        }

        public IntPtr Frame
        {
            get
            {
                return m_info.frame;
            }
        }

        public wkeWillSendRequestInfo WillSendRequestInfo
        {
            get
            {
                // Each read copies a new managed struct out of native memory, so the pointer in
                // the callback info must still point at live data when this getter runs.
                return (wkeWillSendRequestInfo)Marshal.PtrToStructure(m_info.WillSendRequestInfoPtr, typeof(wkeWillSendRequestInfo));
            }
        }

        public IntPtr WillSendRequestInfoPtr
        {
            get
            {
                return m_info.WillSendRequestInfoPtr;
            }
        }
    }
}
