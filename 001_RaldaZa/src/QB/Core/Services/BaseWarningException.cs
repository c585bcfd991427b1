using System;

namespace QB.Core.Services
{
    /// <summary>
    /// A warning that ends an evaluation's run with its message shown to the user.
    /// </summary>
    [Serializable]
    public class BaseWarningException : Exception
    {
        public BaseWarningException(string message)
            : base(message)
        {
        }
    }
}
