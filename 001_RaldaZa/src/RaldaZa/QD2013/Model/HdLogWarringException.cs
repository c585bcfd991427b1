/*
 * Exception carrying a warning message, with a settable flag that tells handlers whether it may be
 * ignored.
 */
using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 表示一个一般性的警告异常。
    /// </summary>
    public class HdLogWarringException : Exception
    {
        public HdLogWarringException(string msg)
            : base(msg)
        {
        }

        public bool CanIgnore { get ; set; }
    }
}
