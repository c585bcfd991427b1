/*
 * Declares a serializable application exception with format-string constructors, cancelable event
 * data carrying an exception and a label for the action involved, and an extension test for
 * disposed-object errors.
 */
using System;

namespace RaldaZa.Framework.Core.Exceptions
{
    [Serializable]
    public class XException : Exception
    {
        public XException() : base() { }

        public XException(string message) : base(message) { }

        public XException(string format, params object[] args) : base(string.Format(format, args)) { }

        public XException(string message, Exception innerException) : base(message, innerException) { }

        public XException(Exception innerException, string format, params object[] args) : base(string.Format(format, args), innerException) { }

        /// <summary>
        /// Reuses the inner exception's message; a null inner gives a null message, so the base
        /// type's default message applies.
        /// </summary>
        public XException(Exception innerException) : base(innerException != null ? innerException.Message : null, innerException) { }
    }

    public class ExceptionEventArgs : System.ComponentModel.CancelEventArgs
    {
        public string Action
        { get; set; }

        public Exception Exception
        { get; set; }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class ExceptionHelper
    {
        /// <summary>
        /// True for ObjectDisposedException and its subclasses; false for a null ex.
        /// </summary>
        public static bool IsDisposed(this Exception ex)
        {
            return ex is ObjectDisposedException;
        }
    }
}
