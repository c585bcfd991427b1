using System;

namespace RaldaZa.Framework.Core.WinForm.WaitForm
{
    /// <summary>
    /// Thrown when a please-wait window is given a value it cannot show.
    /// </summary>
    public class PleaseWaitWindowException : Exception
    {
        public PleaseWaitWindowException(string message) : base(message)
        {
        }
    }
}
