using System;

namespace RaldaZa.Framework.Core.Exceptions
{
    /// <summary>
    /// An expected outcome that ends an operation with a message for the user (shown, not logged).
    /// </summary>
    [Serializable]
    public class ResultException : XException
    {
        public ResultException(string message) : base(message) { }
    }
}
