using System;
using RaldaZa.QD2013.Lock;

namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The licence check of the main program.
    /// </summary>
    public static class main
    {
        /// <summary>
        /// The lock must licence the identity; otherwise the check throws.
        /// </summary>
        public static void CheckAuthorization(string ident)
        {
            if (string.IsNullOrEmpty(ident) || !JjLock.CheckId(ident))
            {
                throw new Exception("锁授权验证失败!");
            }
        }
    }
}
