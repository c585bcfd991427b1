/*
 * Wraps one window message for an event: the handle, message id, wParam and lParam are fixed at
 * construction and read-only. Result and bHand are the only settable values, which lets a handler
 * pass an outcome back to whatever raised the event.
 */
using System;

namespace MB
{
    public class WindowProcEventArgs : EventArgs
    {
        private readonly IntPtr m_Handle;

        private readonly int m_Msg;

        private readonly IntPtr m_wParam;

        private readonly IntPtr m_lParam;

        /// <summary>
        /// Settable by handlers; the constructor starts it at IntPtr.Zero.
        /// </summary>
        private IntPtr m_Result;

        /// <summary>
        /// Not set in the constructor, so it stays false until a handler sets it.
        /// </summary>
        private bool m_bHand;

        public IntPtr Handle
        {
            get
            {
                return this.m_Handle;
            }
        }

        public int Msg
        {
            get
            {
                return this.m_Msg;
            }
        }

        public IntPtr wParam
        {
            get
            {
                return this.m_wParam;
            }
        }

        public IntPtr lParam
        {
            get
            {
                return this.m_lParam;
            }
        }

        public IntPtr Result
        {
            get
            {
                return m_Result;
            }
            set
            {
                m_Result = value;
            }
        }

        public bool bHand
        {
            get
            {
                return m_bHand;
            }
            set
            {
                m_bHand = value;
            }
        }

        public WindowProcEventArgs(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            m_Handle = hWnd;
            m_Msg = msg;
            m_wParam = wParam;
            m_lParam = lParam;
            // Result is zeroed explicitly, while bHand keeps its default of false.
            m_Result = IntPtr.Zero;
        }
    }
}
